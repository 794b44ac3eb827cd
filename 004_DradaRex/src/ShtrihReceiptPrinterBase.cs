/// <summary>
/// Drives a ШТРИХ fiscal printer through an owned IShtrihPrinterCommands object: text in a font,
/// feeds, cuts, raster graphics, barcode data and state flags. Every state flag is derived from one
/// short-state reply read through StatusCache, and a reply error there yields a null state, which
/// turns every flag off. Font metrics are asked from the device once per font number and cached;
/// once the device answers error 0x37, they come from the subclass table ssaeps for good. Graphics
/// first probe, once, how many lines the device accepts, and subclasses supply the font table, the
/// check ssaept and the feed length ssaepu.
/// </summary>
internal abstract class ShtrihReceiptPrinterBase : IShtrihReceiptPrinter, System.IDisposable, IShtrihPrinterState
{
    protected abstract IShtrihFontMetrics ssaeps(byte fontNumber);
    protected abstract bool ssaept();
    protected abstract byte ssaepu();

    /// <summary>
    /// Metrics per font number, taken from the device or from ssaeps; an entry is never replaced
    /// once stored.
    /// </summary>
    private readonly System.Collections.Generic.Dictionary<byte, IShtrihFontMetrics> fontCache;

    /// <summary>
    /// Null until the first graphics call probes it; after that the value is reused, including the
    /// 0x63 fallback.
    /// </summary>
    private System.Nullable<byte> maxGraphicsLines;

    /// <summary>
    /// Last bitmap fully loaded into the device, used to reprint an identical single-band image
    /// without reloading it.
    /// </summary>
    private System.Drawing.Bitmap lastImage;

    protected ShtrihReceiptPrinterBase(IShtrihPrinterCommands connection)
    {
        Device = connection;
        fontCache = new System.Collections.Generic.Dictionary<byte, IShtrihFontMetrics>();
        // Every read of Status goes through this cache, which is built with 500 and the ccksnw
        // state query; all flag properties draw on it.
        StatusCache = new TimedCachedValue<ShtrihShortState>(500d, new System.Func<ShtrihShortState>(ccksnw), false);
    }

    public void xnpusb()
    {
    }

    protected IShtrihPrinterCommands Device
    {
        get;
        set;
    }

    protected TimedCachedValue<ShtrihShortState> StatusCache
    {
        get;
        set;
    }

    protected ShtrihShortState Status
    {
        get
        {
            return StatusCache.FreshValue;
        }
    }

    protected System.Nullable<DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses.ShtrihfrStateFlags> StateFlags
    {
        get
        {
            // A null state, meaning the query failed, gives null flags, and every flag property
            // below then returns false.
            var res = Status;
            return res?.ModeAndFlags;
        }
    }

    protected string StatusText
    {
        get
        {
            var res = Status;
            return res?.SubmodeAndText;
        }
    }

    protected bool UseDefaultFonts
    {
        get;
        set;
    }

    public bool xwwyap
    {
        get
        {
            // True only when xwwyar is false and the status text is not the fixed value that
            // xwwyaq checks for.
            return !xwwyar && !xwwyaq;
        }
    }

    public bool xwwyar
    {
        get
        {
            // xwwyau, xwwyav and xwwyax are constantly false, so this is true when the state is
            // missing, LeverThermalCheckTape is clear, or OpticalSensorHasCheckRoll is clear. For
            // example, a failed query makes xwwyas false, which makes xwwyar true and xwwyap
            // false.
            return !xwwyas || !xwwyat || xwwyau || xwwyav || xwwyaw || xwwyax;
        }
    }

    public bool xwwyaq
    {
        get
        {
            // Exact, case-sensitive match against a fixed text; a null status text gives false.
            return StatusText != null && StatusText.Equals("оммумс");
        }
    }

    public bool xwwyas
    {
        get
        {
            // True whenever the last short-state query returned a reply.
            return StateFlags != null;
        }
    }

    public bool xwwyat
    {
        get
        {
            var w = StateFlags;
            if (w == null)
                return false;
            return w.Value.HasFlag(DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses.ShtrihfrStateFlags.LeverThermalCheckTape);
        }
    }

    public bool xwwyau
    {
        get
        {
            return false;
        }
    }

    public bool xwwyav
    {
        get
        {
            return false;
        }
    }

    public bool xwwyaw
    {
        get
        {
            var w = StateFlags;
            if (w == null)
                return false;
            // Inverted: a set OpticalSensorHasCheckRoll flag gives false, and a missing state also
            // gives false.
            return !w.Value.HasFlag(DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses.ShtrihfrStateFlags.OpticalSensorHasCheckRoll);
        }
    }

    public bool xwwyax
    {
        get
        {
            return false;
        }
    }

    public bool xwwyay
    {
        get
        {
            var w = StateFlags;
            if (w == null)
                return false;
            return w.Value.HasFlag(DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses.ShtrihfrStateFlags.CaseCoverOpened);
        }
    }

    public bool xwwyaz
    {
        get
        {
            var w = StateFlags;
            if (w == null)
                return false;
            return w.Value.HasFlag(DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses.ShtrihfrStateFlags.MoneyBoxOpened);
        }
    }

    public bool xwwyba
    {
        get
        {
            var w = StateFlags;
            if (w == null)
                return false;
            // Inverted like xwwyaw: true only when a state is present and CheckTapeRoll is clear
            // in it.
            return !w.Value.HasFlag(DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses.ShtrihfrStateFlags.CheckTapeRoll);
        }
    }

    public bool xwwybb
    {
        get
        {
            var w = StateFlags;
            if (w == null)
                return false;
            return !w.Value.HasFlag(DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses.ShtrihfrStateFlags.LeftSensorFailureOrPaperInExit);
        }
    }

    public bool xwwybc
    {
        get
        {
            var w = StateFlags;
            if (w == null)
                return false;
            return w.Value.HasFlag(DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses.ShtrihfrStateFlags.OperationLogRoll);
        }
    }

    private byte MaxGraphicsLines
    {
        get
        {
            // Probing runs once per instance, and its result is kept even when it is zero.
            if (maxGraphicsLines.HasValue == false)
            {
                // A line number passes if writing a blank 40-byte graphics line at that number
                // does not throw, so the probe itself writes into the device's graphics memory.
                System.Func<byte, bool> test = line =>
                {
                    try
                    {
                        xnpusj(line, new byte[40]);
                        return true;
                    }
                    catch (System.Exception)
                    {
                        return false;
                    }
                };

                AppLog.WriteInfo("Шмшопшсубсш мзмнсшщшповп шётднзмшщцпшкшзм", new object[0]);

                System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();

                // The search runs on a delegate started with BeginInvoke, so a slow device cannot
                // hold the caller past the wait below.
                var task = new System.Func<byte>(() => ByteLimitProbe.FindLargestPassingCount(test, cts));
                var t = task.BeginInvoke(null, null);
                // The wait is capped at two seconds. On timeout the token is cancelled, the
                // probe's result is never collected, and 0x63 lines are used instead.
                if (t.AsyncWaitHandle.WaitOne(System.TimeSpan.FromSeconds(2)))
                {
                    maxGraphicsLines = task.EndInvoke(t);
                }
                else
                {
                    cts.Cancel();

                    AppLog.WriteWarning("Нзмшаупшміочё псчздттп", new object[0]);

                    maxGraphicsLines = 0x63;
                }
                AppLog.WriteInfo("Овӄнкжйиудп псчздтк %d", new object[] { maxGraphicsLines.Value });
            }
            return maxGraphicsLines.Value;
        }
    }

    public IShtrihFontMetrics xnpusc(DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont font)
    {
        // Regular and Shtrih1 map to font 1, DoubleWidth and Shtrih2 to font 2, Bold and Shtrih4
        // to font 4, and each ShtrihN to font N; any other value falls back to font 1.
        switch (font)
        {
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Regular:
                return ccksnw(1);
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.DoubleWidth:
                return ccksnw(2);
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Bold:
                return ccksnw(4);
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih1:
                return ccksnw(1);
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih2:
                return ccksnw(2);
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih3:
                return ccksnw(3);
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih4:
                return ccksnw(4);
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih5:
                return ccksnw(5);
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih6:
                return ccksnw(6);
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih7:
                return ccksnw(7);
            default:
                return ccksnw(1);
        }
    }

    public void xnpusd(DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont font, string a)
    {
        // Regular and unlisted fonts use the plain-text command rloupm and Bold uses the
        // one-argument text command. DoubleWidth sends font 2, and each ShtrihN sends font number
        // N.
        switch (font)
        {
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Regular:
                Device.rloupm(a);
                break;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.DoubleWidth:
                Device.rloupl((byte)2, a);
                break;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Bold:
                Device.rloupl(a);
                break;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih1:
                Device.rloupl((byte)1, a);
                break;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih2:
                Device.rloupl((byte)2, a);
                break;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih3:
                Device.rloupl((byte)3, a);
                break;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih4:
                Device.rloupl((byte)4, a);
                break;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih5:
                Device.rloupl((byte)5, a);
                break;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih6:
                Device.rloupl((byte)6, a);
                break;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih7:
                Device.rloupl((byte)7, a);
                break;
            default:
                Device.rloupm(a);
                break;
        }
    }

    public void xnpuse(byte a)
    {
        Device.rloupm(a);
    }

    public void xnpusf(byte rowCount)
    {
        // Each blank row is xnpusi() = 320 zero bytes.
        byte[] emptyRow = new byte[xnpusi()];

        for (var rowI = 0; rowI < rowCount; rowI++)
        {
            this.xnpusj((short)(rowI + 1), emptyRow);
        }
        this.xnpusk(0x01, rowCount);
    }

    public void xnpusg(ReceiptPrinterCutType cutType)
    {
        // olrbbk is a full cut and olrbbl a partial one; any other value throws
        // NotSupportedException before anything is sent.
        switch (cutType)
        {
            case ReceiptPrinterCutType.olrbbk:
                Device.rloupl(DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Enums.SHTRIHCutType.FullCut);
                break;
            case ReceiptPrinterCutType.olrbbl:
                Device.rloupl(DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Enums.SHTRIHCutType.PartialCut);
                break;
            default:
                throw new System.NotSupportedException();
        }
    }

    public void xnpush(ReceiptPrinterCutType cutType)
    {
        // When ssaept reports false, paper is fed xnpuso() lines before the cut. xnpuso calls
        // ssaept again, so in that case it returns ssaepu(), which is six lines in
        // ShtrihReceiptPrinter.
        if (!ssaept())
        {
            xnpuse(xnpuso());
        }
        xnpusg(cutType);
    }

    public int xnpusi()
    {
        // Width of a graphics line in bytes, used both for blank rows and as the raster width.
        return 320;
    }

    public void xnpusj(short rowThree, byte[] color32RGBRowOne)
    {
        Device.rloupl(rowThree, color32RGBRowOne);
    }

    public void xnpusk(short rowThree, short countRows)
    {
        Device.rloupl(rowThree, countRows);
    }

    public bool xwwybd
    {
        get
        {
            return true;
        }
    }

    public bool xnpusp()
    {
        return false;
    }

    public void xnpusq(string text, DradaRex.PrintModule.Devices.Enums.QRSizeEnum size)
    {
        // This call throws whatever its arguments are.
        throw new System.InvalidOperationException("Угшержзреёфмошо сзчержзо");
    }

    public void xnpusl(System.Drawing.Bitmap image)
    {
        // A probe result of zero lines makes graphics return without printing anything.
        if (MaxGraphicsLines == 0)
            return;

        // The raster is cut into bands of at most MaxGraphicsLines lines, each xnpusi() wide.
        FiscalRasterImage qr = new FiscalRasterImage(MaxGraphicsLines, xnpusi(), new FiscalRasterPixelFilter());
        qr.LoadBitmap(image, false);

        var prev = lastImage;
        // An image equal to the previous one that fits in one band is reprinted from lines already
        // in the device, with no reload. The first call always loads, because there is no previous
        // image yet.
        if (prev != null)
        {
            if (qr.RasterBands.Length == 1)
            {
                if (BitmapComparison.AreBitmapsEqual(lastImage, image))
                {
                    xnpusk(0x01, (byte)qr.RasterBands[0].BandLines);
                    return;
                }
            }
        }

        foreach (var color32RGBChange in qr.RasterBands)
        {
            foreach (FiscalRasterLine pixel in color32RGBChange.BandLines)
            {
                xnpusj((short)(pixel.NumberAndData - 1), pixel.NumberAndData);
            }
            this.xnpusk(0x01, (byte)color32RGBChange.BandLines);
        }

        // The image is stored only after a full load, so the shortcut above compares against what
        // was last loaded.
        lastImage = image;
    }

    public void Dispose()
    {
        // The command object is owned here and is disposed together with the printer.
        Device.Dispose();
    }

    protected ShtrihShortState ccksnw()
    {
        ShtrihShortState result;
        try
        {
            // Only ShtrihReplyException is caught and logged, and its null result turns the flag
            // properties false. Other exceptions reach whoever reads Status.
            result = Device.rloupl();
        }
        catch (ShtrihReplyException ex)
        {
            AppLog.nwbhey("Амзлсзм б нззоуфодмздпёд псчздтп: %s", new object[] { ex });
            result = null;
        }
        return result;
    }

    public IShtrihFontMetrics ccksnw(byte nm)
    {
        IShtrihFontMetrics font;
        // Cached metrics are returned without contacting the device.
        if (fontCache.ContainsKey(nm))
            return fontCache[nm];

        // After a 0x37 reply, this path serves every uncached font from the subclass table.
        if (UseDefaultFonts)
            return fontCache[nm] = font = ssaeps(nm);

        try
        {
            var info = Device.rloupl(nm);
            font = fontCache[nm] = new ShtrihFontMetrics(info.LineAndCharacterWidth, info.LineAndCharacterWidth, info.FontCharacterHeight);
        }
        catch (ShtrihReplyException ex)
        {
            // Only error 0x37 switches to the defaults, permanently for this instance. Other reply
            // errors are rethrown with nothing cached, so the next call asks the device again. A
            // font number that ssaeps does not know throws NotSupportedException from here.
            if (ex.ReplyErrorCode == 0x37)
            {
                UseDefaultFonts = true;
                return font = fontCache[nm] = ssaeps(nm);
            }
            throw;
        }

        return font;
    }

    public void aov()
    {
        Device.aop();
    }

    public void xnpusm(byte[] data)
    {
        Device.rloupl(data);
    }

    public void xnpusn()
    {
        Device.rloupm();
    }

    public byte xnpuso()
    {
        // Returns 0 when ssaept holds and ssaepu() otherwise; with ShtrihReceiptPrinter that means
        // 0 or 6.
        return ssaept() ? (byte)0 : ssaepu();
    }

    public void ccksnw(short nn, byte[] a)
    {
        Device.rloupm(nn, a);
    }
}
