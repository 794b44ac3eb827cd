using System;

namespace DradaRex.PrintModule.Devices.Drivers.Printers
{
    /// <summary>
    /// Шрифт строки по его имени в тексте документа (имя пишет PrinterFontFormatter.GetFontName); имя, которого нет среди шрифтов, — шрифт по умолчанию.
    /// </summary>
    internal static class PrinterFontParser
    {
        public static PrinterFont Parse(string name)
        {
            PrinterFont font;
            return Enum.TryParse((name ?? string.Empty).Trim(), out font) && Enum.IsDefined(typeof(PrinterFont), font) ? font : PrinterFont.Default;
        }
    }
}
