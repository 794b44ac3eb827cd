using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.PrintModule.Devices.Exceptions;

// ReSharper disable once CheckNamespace
internal partial class GraphicPrinterDevice : IShtrihReceiptPrinter, IDisposable, IShtrihPrinterState {
    private readonly byte[][] graphicLines;
    private FontMetrics fontMetrics;
    private readonly IGraphicPrinterDriver driver;
    private readonly TimedCachedValue<GraphicPrinterStatus> statusCache;
    
    public GraphicPrinterDevice(IGraphicPrinterDriver driver) {
        this.driver = driver;
        graphicLines = new byte[1199][];
        statusCache = new TimedCachedValue<GraphicPrinterStatus>(500, ReadStatus, false);
        Initialize();
    }

    public void Reset() {
    }

    protected IGraphicPrinterDriver Driver => driver;

    protected TimedCachedValue<GraphicPrinterStatus> StatusCache => statusCache;

    protected GraphicPrinterStatus Status => StatusCache.FreshValue;

    public bool IsReady => !HasError && !IsBusy;

    public bool HasError => !IsOnline || !IsCoverClosed || IsPaperNearEnd || IsPrinting || IsPaperOut || IsOffline;

    public bool IsBusy => false;

    public bool IsOnline => Status != null;

    public bool IsCoverClosed => !IsCoverOpen;

    public bool IsPaperNearEnd => false;

    public bool IsPrinting => false;

    public bool IsPaperOut => Status != null && Status.PaperIsOut;

    public bool IsOffline => Status == null;

    public bool IsCoverOpen => Status != null && Status.CoverIsOpen;

    public bool IsDrawerOpen => false;

    public bool HasMechanicalError => Status != null && Status.MechanicalErrorDetected;

    public bool HasDrawer => false;

    public bool HasCutter => true;

    public IShtrihFontMetrics GetFontInfo(PrinterFont font) {
        var width = fontMetrics.LineWidth;
        var height = fontMetrics.CharSize;
        var charWidth = (byte) height.Width;
        var charHeight = (byte) height.Height;
        var charHeightDoubleWidth = (byte) (charHeight * 2);
        switch (font) {
            case PrinterFont.Regular:
            case PrinterFont.Shtrih1:
                return new ShtrihFontMetrics(width, charWidth, charHeight);
            case PrinterFont.DoubleWidth:
            case PrinterFont.Shtrih2:
                return new ShtrihFontMetrics(width, charWidth, charHeightDoubleWidth);
            case PrinterFont.Bold:
            case PrinterFont.Shtrih4:
                return new ShtrihFontMetrics(width, charWidth, charHeight);
            default:
                return new ShtrihFontMetrics(width, charWidth, charHeight);
        }
    }

    public void PrintText(PrinterFont font, string text) {
        switch (font) {
            case PrinterFont.Regular:
            case PrinterFont.Shtrih1:
                Driver.cxtswc(text);
                break;
            case PrinterFont.DoubleWidth:
            case PrinterFont.Shtrih2:
                Driver.cxtswc(text, true, false, true);
                break;
            case PrinterFont.Bold:
            case PrinterFont.Shtrih4:
                Driver.cxtswc(text, true);
                break;
            default:
                Driver.cxtswc(text);
                break;
        }
    }

    public void FeedLines(byte lines) {
        Driver.cxtswc(lines);
    }

    public void SetLineSpacing(byte spacing) {
    }

    public void Cut(ReceiptPrinterCutType cutType) {
        switch (cutType) {
            case ReceiptPrinterCutType.olrbbk:
                Driver.cxtswc(true);
                break;
            case ReceiptPrinterCutType.olrbbl:
                Driver.cxtswc(false);
                break;
            default:
                throw new NotSupportedException();
        }
    }

    public void FeedAndCut(ReceiptPrinterCutType cutType) {
        Driver.cxtswc(5);
        Cut(cutType);
    }

    public int GetGraphicLineLength() {
        return 72;
    }

    public void LoadGraphicLine(short lineNumber, byte[] data) {
        graphicLines[lineNumber - 1] = data;
    }

    public void PrintGraphics(short firstLine, short lastLine) {
        using (var graph = BuildGraphicBitmap(firstLine, lastLine))
        {
            Driver.cxtswc(graph);
            Driver.PrintBufferContents();
        }
    }

    public bool SupportsGraphics => true;

    public void PrintImage(Bitmap image) {
        
    }

    public void SendRaw(byte[] data) {

    }

    public void OpenDrawer() {
    
    }

    public byte GetStatusByte() {
        return 0;
    }

    public void Dispose() {
        Driver?.Dispose();
    }

    private void Initialize() {
        AppLog.WriteDebug(
            new StringBuilder().Append(Driver.anw()).AppendLine().Append(Driver.anx()).ToString());

        ValueCheck.CheckCondition(Driver.escfdx).kpgvjp("(global::vufsczuqd.vufscz.mxmigi(\"\u0001\u0001ëßÇë*ãjf§XHp^ú\u000f&±\", -733528412))");
            
        var downloads = new GraphicPrinterDownloads();
        
        Driver.cxtswc(downloads);

        ValueCheck.CheckThat(downloads.rgyjmj.ohlggk == "0").kpgvjp(vufscz.mxmigi("", 60053));

        ValueCheck.CheckThat(downloads.rgyjml.ohlggk == vufscz.mxmigi("", 60679) &&
                      downloads.rgyjmm.ohlggk == vufscz.mxmigi("", 60679)).kpgvjp(vufscz.mxmigi("", 58389));

        var settings = new GraphicPrinterSettings();
        Driver.cxtswc(settings);

        fontMetrics = new FontMetrics(settings);

        if (Driver.escfdv)
            return;

        Driver.cxtswc();

        FeedAndCut(ReceiptPrinterCutType.olrbbk);
    }

    protected GraphicPrinterStatus ReadStatus() {
        try {
            return Driver.anv();
        }
        catch (Exception ex)
        {
            AppLog.WriteDebug("(global::vufsczuqd.vufscz.mxmigi(\"\u0003\u0001Ôµî¥hÊ\u0012\u0005¦uudìùÛXÌdé[òº3\", 1124366788))");
            AppLog.nwbhey(ex);

            return null;
        }
    }

    private Bitmap BuildGraphicBitmap(int firstLine, int lastLine) {
        var b = GetGraphicLineLength();
        var bitmap = new Bitmap(b * 8, lastLine, PixelFormat.Format1bppIndexed);
        bitmap.SetResolution(203.0000F, 203.0000F);
        for (var i = firstLine - 1; i < lastLine; i++) {

            if (graphicLines[i].Length < b)
            {
                var tmpline = new byte[b];

                Array.Copy(graphicLines[i], tmpline, graphicLines[i].Length);

                graphicLines[i] = tmpline;
            }


            var bytes = graphicLines[i].Select(hb => RasterByteHelper.InvertRasterByte(hb)).ToArray(); 

            var img = bitmap.LockBits(new Rectangle(0, i, bitmap.Width, 1), ImageLockMode.ReadWrite, bitmap.PixelFormat);

            Marshal.Copy(bytes, 0, img.Scan0, bytes.Length);

            bitmap.UnlockBits(img);
        }

        return bitmap;
    }

    private class FontMetrics {
        public FontMetrics(GraphicPrinterSettings settings) {
            var charWidth = 12;
            var charHeight = 12;
            var ohlgynd = byte.Parse(settings.hpmtjw.ohlggk);

            if (settings.hpmtjx.ohlggk == "0")
                charHeight *= 2;

            if (ohlgynd == 48)
                ohlgynd -= 2;

            CharSize = new Size(charWidth, charHeight);
            LineWidth = (ushort) (ohlgynd*CharSize.Width);
        }

        public Size CharSize { get; }

        public ushort LineWidth { get; }
    }

    public bool SupportsQrCode()
    {
        return false;
    }
    public void PrintQrCode(string text, QRSizeEnum size)
    {
        throw new InvalidOperationException("(global::vufsczuqd.vufscz.mxmigi(\"\u0002\u0001KÂ¢Å7\\;*<I#\\ÜÓ}I]Ñ¬\", 1480690842))");
    }
}
