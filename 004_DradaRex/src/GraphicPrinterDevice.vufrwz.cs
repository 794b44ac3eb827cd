using System.Drawing;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;

/// <summary>Принтер ФР (vufrwz) и его состояние (vufrws) под читаемыми именами GraphicPrinterDevice</summary>
internal partial class GraphicPrinterDevice
{
    void vufrwz.xnpusb() => Reset();

    vufrwy vufrwz.xnpusc(PrinterFont font) => GetFontInfo(font);

    void vufrwz.xnpusd(PrinterFont font, string text) => PrintText(font, text);

    void vufrwz.xnpuse(byte lines) => FeedLines(lines);

    void vufrwz.xnpusf(byte rowCount) => SetLineSpacing(rowCount);

    void vufrwz.xnpusg(vufrxa cutType) => Cut(cutType);

    void vufrwz.xnpush(vufrxa cutType) => FeedAndCut(cutType);

    int vufrwz.xnpusi() => GetGraphicLineLength();

    void vufrwz.xnpusj(short line, byte[] data) => LoadGraphicLine(line, data);

    void vufrwz.xnpusk(short firstLine, short lastLine) => PrintGraphics(firstLine, lastLine);

    bool vufrwz.xwwybd => SupportsGraphics;

    void vufrwz.xnpusl(Bitmap image) => PrintImage(image);

    void vufrwz.xnpusm(byte[] data) => SendRaw(data);

    void vufrwz.xnpusn() => OpenDrawer();

    byte vufrwz.xnpuso() => GetStatusByte();

    bool vufrwz.xnpusp() => SupportsQrCode();

    void vufrwz.xnpusq(string text, QRSizeEnum size) => PrintQrCode(text, size);

    bool vufrws.xwwyap => IsReady;

    bool vufrws.xwwyaq => IsBusy;

    bool vufrws.xwwyar => HasError;

    bool vufrws.xwwyas => IsOnline;

    bool vufrws.xwwyat => IsCoverClosed;

    bool vufrws.xwwyau => IsPaperNearEnd;

    bool vufrws.xwwyav => IsPrinting;

    bool vufrws.xwwyaw => IsPaperOut;

    bool vufrws.xwwyax => IsOffline;

    bool vufrws.xwwyay => IsCoverOpen;

    bool vufrws.xwwyaz => IsDrawerOpen;

    bool vufrws.xwwyba => HasMechanicalError;

    bool vufrws.xwwybb => HasDrawer;

    bool vufrws.xwwybc => HasCutter;
}
