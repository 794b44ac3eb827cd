/*
 * Explicitly implements IShtrihReceiptPrinter and IShtrihPrinterState on GraphicPrinterDevice.
 * Each interface member forwards, with its arguments unchanged, to the device member of the
 * readable name beside it. Because the implementations are explicit, these members can be reached
 * only through a reference of the interface type, not through a GraphicPrinterDevice variable. No
 * logic is added here, so any change in behaviour belongs in the forwarded members.
 */
using System.Drawing;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;

/// <summary>Принтер ФР (IShtrihReceiptPrinter) и его состояние (IShtrihPrinterState) под читаемыми именами GraphicPrinterDevice</summary>
internal partial class GraphicPrinterDevice
{
    void IShtrihReceiptPrinter.xnpusb() => Reset();

    /// <summary>
    /// Returns whatever GetFontInfo gives for the font. Callers working through the interface see
    /// it as IShtrihFontMetrics.
    /// </summary>
    IShtrihFontMetrics IShtrihReceiptPrinter.xnpusc(PrinterFont font) => GetFontInfo(font);

    void IShtrihReceiptPrinter.xnpusd(PrinterFont font, string text) => PrintText(font, text);

    void IShtrihReceiptPrinter.xnpuse(byte lines) => FeedLines(lines);

    void IShtrihReceiptPrinter.xnpusf(byte rowCount) => SetLineSpacing(rowCount);

    void IShtrihReceiptPrinter.xnpusg(ReceiptPrinterCutType cutType) => Cut(cutType);

    void IShtrihReceiptPrinter.xnpush(ReceiptPrinterCutType cutType) => FeedAndCut(cutType);

    /// <summary>
    /// xnpusi, xnpusj and xnpusk forward to GetGraphicLineLength, LoadGraphicLine and
    /// PrintGraphics. The short line numbers pass through as they are.
    /// </summary>
    int IShtrihReceiptPrinter.xnpusi() => GetGraphicLineLength();

    void IShtrihReceiptPrinter.xnpusj(short line, byte[] data) => LoadGraphicLine(line, data);

    void IShtrihReceiptPrinter.xnpusk(short firstLine, short lastLine) => PrintGraphics(firstLine, lastLine);

    /// <summary>
    /// A property, not a method, so SupportsGraphics is evaluated again on every read.
    /// </summary>
    bool IShtrihReceiptPrinter.xwwybd => SupportsGraphics;

    void IShtrihReceiptPrinter.xnpusl(Bitmap image) => PrintImage(image);

    void IShtrihReceiptPrinter.xnpusm(byte[] data) => SendRaw(data);

    void IShtrihReceiptPrinter.xnpusn() => OpenDrawer();

    byte IShtrihReceiptPrinter.xnpuso() => GetStatusByte();

    bool IShtrihReceiptPrinter.xnpusp() => SupportsQrCode();

    void IShtrihReceiptPrinter.xnpusq(string text, QRSizeEnum size) => PrintQrCode(text, size);

    /// <summary>
    /// The printer-state flags below are read anew from the device's properties on every access.
    /// None of them is stored here.
    /// </summary>
    bool IShtrihPrinterState.xwwyap => IsReady;

    bool IShtrihPrinterState.xwwyaq => IsBusy;

    bool IShtrihPrinterState.xwwyar => HasError;

    bool IShtrihPrinterState.xwwyas => IsOnline;

    bool IShtrihPrinterState.xwwyat => IsCoverClosed;

    bool IShtrihPrinterState.xwwyau => IsPaperNearEnd;

    bool IShtrihPrinterState.xwwyav => IsPrinting;

    bool IShtrihPrinterState.xwwyaw => IsPaperOut;

    bool IShtrihPrinterState.xwwyax => IsOffline;

    bool IShtrihPrinterState.xwwyay => IsCoverOpen;

    bool IShtrihPrinterState.xwwyaz => IsDrawerOpen;

    bool IShtrihPrinterState.xwwyba => HasMechanicalError;

    bool IShtrihPrinterState.xwwybb => HasDrawer;

    bool IShtrihPrinterState.xwwybc => HasCutter;
}
