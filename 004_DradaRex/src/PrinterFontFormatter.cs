using DradaRex.PrintModule.Devices.Drivers.Printers;

/// <summary>Шрифт строки в тексте документа (читает его PrinterFontParser)</summary>
internal static class PrinterFontFormatter
{
    /// <summary>Имя шрифта</summary>
    public static string GetFontName(PrinterFont font)
    {
        return font.ToString();
    }
}
