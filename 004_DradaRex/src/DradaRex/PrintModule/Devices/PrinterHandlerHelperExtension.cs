using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.Utils;
using ZXing.QrCode.Internal;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// 프린터핸들러헬퍼의 간단한 출력을 담당합니다.
    /// </summary>
    static class PrinterHandlerHelperExtension
    {
        #region 기본폰트에대한 출력을 담당합니다.

        ///<summary>
        /// 반환값 : 기본글자의 가로길이를 반환합니다.
        /// </summary>
        public static byte GetRegularWidth(this PrinterHandlerHelper handler)
        {
            return handler.GetRegularFontInfo().CharLength;
        }

        /// <summary>
        /// 반환갑 : 이중폭일경우 글자의 가로길이를 반환합니다.
        /// </summary>
        public static byte GetDouleWidth(this PrinterHandlerHelper handler)
        {
            return handler.GetDoubleWidthFontInfo().CharLength;
        }

        /// <summary>
        /// 반환갑 : 진한폰트일경우 글자의 가로길이를 반환합니다.
        /// </summary>
        public static byte GetBoldWidth(this PrinterHandlerHelper handler)
        {
            return handler.GetBoldFontInfo().CharLength;
        }

        /// <summary>
        /// 반환값 : 지정한 폰트의 글자 가로길이를 반환합니다.
        /// </summary>
        public static byte GetWidth(this PrinterHandlerHelper handler, PrinterFont font)
        {
            return handler.GetFontInfo(font).CharLength;
        }

        /// <summary>
        /// 기본폰트의 정보를 반환합니다.
        /// </summary>
        public static IPrinterFontInfo GetRegularFontInfo(this PrinterHandlerHelper handler)
        {
            return handler.GetFontInfo(PrinterFont.Regular);
        }

        /// <summary>
        /// 이중폭폰트의 정보를 반환합니다.
        /// </summary>
        public static IPrinterFontInfo GetDoubleWidthFontInfo(this PrinterHandlerHelper handler)
        {
            return handler.GetFontInfo(PrinterFont.DoubleWidth);
        }

        /// <summary>
        /// 진한폰트의 정보를 반환합니다.
        /// </summary>
        public static IPrinterFontInfo GetBoldFontInfo(this PrinterHandlerHelper handler)
        {
            return handler.GetFontInfo(PrinterFont.Bold);
        }

        /// <summary>
        /// 영수증용지에 기본폰크로 출력합니다. <paramref name="printNullOrEmpty"/> 로 널또는 공백일경우 출력할지 설정합니다.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="data"></param>
        /// <param name="printNullOrEmpty"></param>
        public static void WriteLine(this PrinterHandlerHelper handler, string data, bool printNullOrEmpty = true)
        {
            if (data.IsNullOrEmpty() && !printNullOrEmpty)
                return;
            handler.WriteLine(PrinterFont.Regular, data ?? string.Empty);
        }

        /// <summary>
        /// 영수증용지에 이중폭으로 출력합니다.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="data"></param>
        public static void WriteLineTwo(this PrinterHandlerHelper handler, string data)
        {
            handler.WriteLine(PrinterFont.DoubleWidth, data);
        }

        /// <summary>
        /// 영수증용지에 진하게 출력합니다.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="data"></param>
        public static void WriteLineBold(this PrinterHandlerHelper handler, string data)
        {
            handler.WriteLine(PrinterFont.Bold, data);
        }

        /// <summary>
        /// 영수증용지에 기본폰크로 출력합니다. <paramref name="printNullOrEmpty"/> 로 널또는 공백일경우 출력할지 설정합니다.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="write"></param>
        /// <param name="printNullOrEmpty"></param>
        public static void WriteLine(this PrinterHandlerHelper handler, System.Action<Print.Text> write, bool printNullOrEmpty = true)
        {
            Print.Text text = new Print.Text((int)handler.GetRegularWidth(), ' ', true);
            write(text);
            handler.WriteLine((string)text, printNullOrEmpty);
        }

        /// <summary>
        /// 영수증용지에 이중폭으로 출력합니다.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="write"></param>
        public static void WriteLineTwo(this PrinterHandlerHelper handler, System.Action<Print.Text> write)
        {
            Print.Text text = new Print.Text((int)handler.GetDouleWidth(), ' ', true);
            write(text);
            handler.WriteLineTwo((string)text);
        }

        /// <summary>
        /// 영수증용지에 진하게 출력합니다.
        /// </summary>
        /// <param name="handler"></param>
        /// <param name="write"></param>
        public static void WriteLineBold(this PrinterHandlerHelper handler, System.Action<Print.Text> write)
        {
            Print.Text text = new Print.Text((int)handler.GetBoldWidth(), ' ', true);
            write(text);
            handler.WriteLineBold((string)text);
        }
        #endregion
    }
}
