/*
 * Command set through which ShtrihReceiptPrinterBase drives the printer: text in a chosen font,
 * feed, cut, loading and printing graphics lines, short state, font parameters, table reads and
 * barcode bytes. The printer that receives it also disposes it.
 */
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Enums;

/// <summary>Команды ФР ШТРИХ, которыми печатает принтер ФР (двойня — ShtrihCommands)</summary>
internal interface IShtrihPrinterCommands : System.IDisposable
{
    byte[] rloupl(byte table, ushort row, byte field);

    void rloupm(string text);

    void rloupl(byte font, string text);

    void rloupl(string text);

    void rloupm(byte lineCount);

    void rloupl(SHTRIHCutType cutType);

    void rloupl(short lineNumber, byte[] data);

    void rloupl(short firstLine, short lastLine);

    ShtrihShortState rloupl();

    ShtrihFontParameters rloupl(byte font);

    void rloupl(byte[] barcode);

    void rloupm();

    void rloupm(short repeatCount, byte[] data);

    void aop();
}
