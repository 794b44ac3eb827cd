using System;
using DradaRex.PrintModule.Devices.Drivers;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Принтер, печатающий через System.Drawing.Printing (TextPrinter)</summary>
    internal abstract class PrinterDevice
    {
        protected PrinterDevice()
        {
        }

        /// <summary>Принтер по описанию xmlConfig (Drivers.Printers.Printer)</summary>
        protected PrinterDevice(string xmlConfig, object loadConfig)
        {
        }
    }

    /// <summary>Принтер, печатающий изображения</summary>
    internal interface IImagePrinter
    {
        void PrintBarcode(System.Drawing.Bitmap image);
    }

    /// <summary>Параметры страницы при выдаче напечатанного</summary>
    internal class PrintPageSettings
    {
    }

    /// <summary>Размеры шрифта принтера Windows: ширина строки в точках, ширина и высота символа</summary>
    internal interface IPrinterFontSize : IFontMetrics
    {
    }

    internal class PrinterFontSize : FontMetrics, IPrinterFontSize
    {
        public PrinterFontSize(ushort width, byte characterWidth, byte characterHeight)
            : base(width, characterWidth, characterHeight)
        {
        }
    }

    /// <summary>Состояние устройства, перечитываемое не чаще срока (мс); IsFaulted — прочитать не удалось</summary>
    internal class MutablePropertyProtector<T> : CachedValue<T> where T : class
    {
        public MutablePropertyProtector(double lifetime, Func<T> factory, bool computeNow)
            : base(lifetime, factory, computeNow)
        {
        }

        public bool IsFaulted
        {
            get { return Value == null; }
        }
    }

    /// <summary>Ошибка устройства</summary>
    internal class DeviceException : Exception
    {
        public DeviceException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Журнал устройств (пишет в журнал программы)</summary>
    internal static class Trace
    {
        public static void WriteLine(string message)
        {
            AppLog.WriteDebug("{0}", message);
        }

        public static void Error(string message)
        {
            AppLog.nwbhey("{0}", message);
        }

        public static void Error(Exception exception)
        {
            AppLog.nwbhey(exception);
        }

        public static void Exception(Exception exception)
        {
            AppLog.nwbhey(exception);
        }
    }

    /// <summary>Штрихкод: цифры из байтов (двойня BarcodeDigitEncoder.amc)</summary>
    internal static class Global
    {
        public static string EncodeBinaryBarcode(byte[] barcode)
        {
            return System.Text.Encoding.ASCII.GetString(BarcodeDigitEncoder.amc(barcode));
        }
    }
}
