using System.Text;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Кодировки текста принтеров по имени или номеру кодовой страницы</summary>
    internal class PrinterEncodings
    {
        public static readonly PrinterEncodings Instance = new PrinterEncodings();

        public Encoding GetEncoding(string name)
        {
            return Encoding.GetEncoding(name);
        }

        public Encoding GetEncoding(int codePage)
        {
            return Encoding.GetEncoding(codePage);
        }
    }
}
