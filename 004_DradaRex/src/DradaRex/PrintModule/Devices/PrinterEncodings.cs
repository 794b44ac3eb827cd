using System.Text;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Кодировки текста принтеров по имени или номеру кодовой страницы: добавленные в Drivers.Printers.Encoding, иначе системные</summary>
    internal class PrinterEncodings
    {
        public static readonly PrinterEncodings Instance = new PrinterEncodings();

        public Encoding GetEncoding(string name)
        {
            return Drivers.Printers.Encoding.getSmallEncodingInstance.GetEncoding(name);
        }

        public Encoding GetEncoding(int codePage)
        {
            return Drivers.Printers.Encoding.getSmallEncodingInstance.GetEncoding(codePage);
        }
    }
}

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Кодировки текста принтеров (имя, под которым их зовёт PrinterCommandSet)</summary>
    internal class EncodingFactory : PrinterEncodings
    {
        public static new readonly EncodingFactory Instance = new EncodingFactory();
    }

    /// <summary>Байты текста в кодировке принтера (двойня nmdmjt.edirin)</summary>
    internal static class TextEncoding
    {
        public static byte[] GetBytes(string text, Encoding encoding)
        {
            return nmdmjt.edirin(text, encoding);
        }
    }

    /// <summary>Данные штрихкода для GS k (двойня BarcodeDigitEncoder.amc)</summary>
    internal static class BarcodeData
    {
        public static byte[] Encode(byte[] data)
        {
            return BarcodeDigitEncoder.amc(data);
        }
    }
}
