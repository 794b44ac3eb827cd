using System.Drawing;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;

/// <summary>Принтер ФР ШТРИХ: текст шрифтом ФР, отрезка, графика (читаемые имена — у GraphicPrinterDevice)</summary>
internal interface IShtrihReceiptPrinter : IReceiptPrinter
{
    void xnpusb();

    IShtrihFontMetrics xnpusc(PrinterFont font);

    void xnpusd(PrinterFont font, string text);

    void xnpuse(byte lines);

    void xnpusf(byte rowCount);

    void xnpusg(ReceiptPrinterCutType cutType);

    void xnpush(ReceiptPrinterCutType cutType);

    int xnpusi();

    void xnpusj(short line, byte[] data);

    void xnpusk(short firstLine, short lastLine);

    bool xwwybd { get; }

    void xnpusl(Bitmap image);

    void xnpusm(byte[] data);

    void xnpusn();

    byte xnpuso();

    bool xnpusp();

    void xnpusq(string text, QRSizeEnum size);
}

/// <summary>Состояние принтера ФР</summary>
internal interface IShtrihPrinterState
{
    bool xwwyap { get; }
    bool xwwyaq { get; }
    bool xwwyar { get; }
    bool xwwyas { get; }
    bool xwwyat { get; }
    bool xwwyau { get; }
    bool xwwyav { get; }
    bool xwwyaw { get; }
    bool xwwyax { get; }
    bool xwwyay { get; }
    bool xwwyaz { get; }
    bool xwwyba { get; }
    bool xwwybb { get; }
    bool xwwybc { get; }
}

/// <summary>Размеры шрифта принтера ФР</summary>
internal interface IShtrihFontMetrics : IFontMetrics
{
}

/// <summary>Размеры шрифта принтера ФР: ширина строки в точках, ширина и высота символа</summary>
internal class ShtrihFontMetrics : FontMetrics, IShtrihFontMetrics
{
    public ShtrihFontMetrics(ushort width, float characterWidth, float characterHeight)
        : base(width, characterWidth, characterHeight)
    {
    }
}

/// <summary>Вид отрезки</summary>
internal enum ReceiptPrinterCutType
{
    olrbbk,
    olrbbl
}

/// <summary>Денежный ящик: открыть выход pin</summary>
internal interface IPinCashDrawer
{
    void wftrst(byte pin);
}
