/*
 * Drives an ESC/POS thermal printer over an IDeviceConnection and decodes its status bytes.
 * EscPosThermalPrinter sends every command through one ThermalPrinterCommands instance. It resets
 * and configures the printer on construction, on each Reconnected event, and before a printed line
 * when the last setup is over a minute old. Status is read through a CachedValue that queries at
 * most once per 1000 ms. PrintAreaSettings turns a printable width in millimetres into dots, and
 * PrinterStatus folds the four DLE EOT replies into IPrinterStatus flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.Extensions;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.PrintModule.Devices.Shared.CommandSet;
using DradaRex.Resources;
using DradaRex.Utils.Extensions;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.Specific
{
    /// <summary>
    /// Байт состояния датчиков бумаги
    /// </summary>
    internal class PaperSensorStatusByte : StatusByte
    {
        private readonly bool _isPaperNearEnd;
        private readonly bool _isPaperEnd;

        public PaperSensorStatusByte(byte value)
            : base(value)
        {
            // Mask 3 covers bits 0 and 1, and IsSet needs both of them, so 0x01 gives false and
            // 0x03 gives true.
            _isPaperNearEnd = IsSet(3);
            // Mask 12 covers bits 2 and 3. For 0x04, 4 & 12 = 4, which is not 12, so the result is
            // false.
            _isPaperEnd = IsSet(12);
        }

        public bool IsPaperNearEnd
        {
            get { return _isPaperNearEnd; }
        }

        public bool IsPaperEnd
        {
            get { return _isPaperEnd; }
        }
    }

    /// <summary>
    /// Байт состояния с двумя флагами
    /// </summary>
    internal class DualFlagStatusByte : StatusByte
    {
        private readonly bool _isBit0Set;
        private readonly bool _isBit2Set;

        public DualFlagStatusByte(byte value)
            : base(value)
        {
            // Masks 1 and 4 are single bits, so these are plain tests of bits 0 and 2.
            _isBit0Set = IsSet(1);
            _isBit2Set = IsSet(4);
        }

        public bool IsBit0Set
        {
            get { return _isBit0Set; }
        }

        public bool IsBit2Set
        {
            get { return _isBit2Set; }
        }
    }

    /// <summary>
    /// Байт состояния с шестью флагами
    /// </summary>
    internal class MultiFlagStatusByte : StatusByte
    {
        private readonly bool _isBit0Set;
        private readonly bool _isBit1Set;
        private readonly bool _isBit2Set;
        private readonly bool _isBit3Set;
        private readonly bool _isBit5Set;
        private readonly bool _isBit6Set;

        public MultiFlagStatusByte(byte value)
            : base(value)
        {
            // Each mask is a single bit; bits 4 (mask 16) and 7 (mask 128) are not read.
            _isBit0Set = IsSet(1);
            _isBit1Set = IsSet(2);
            _isBit2Set = IsSet(4);
            _isBit3Set = IsSet(8);
            _isBit5Set = IsSet(32);
            _isBit6Set = IsSet(64);
        }

        public bool IsBit0Set
        {
            get { return _isBit0Set; }
        }

        public bool IsBit1Set
        {
            get { return _isBit1Set; }
        }

        public bool IsBit2Set
        {
            get { return _isBit2Set; }
        }

        public bool IsBit3Set
        {
            get { return _isBit3Set; }
        }

        public bool IsBit5Set
        {
            get { return _isBit5Set; }
        }

        public bool IsBit6Set
        {
            get { return _isBit6Set; }
        }
    }

    /// <summary>
    /// Базовый класс байта состояния принтера
    /// </summary>
    internal abstract class StatusByte
    {
        private readonly byte _value;

        protected StatusByte(byte value)
        {
            _value = value;
        }

        /// <summary>
        /// True only when every bit of mask is set in the value, so a multi-bit mask acts as an AND
        /// of its bits.
        /// </summary>
        protected bool IsSet(byte mask)
        {
            return (_value & mask) == mask;
        }
    }

    /// <summary>
    /// Расширения для кодовых страниц принтера
    /// </summary>
    internal static class PrinterCodePageExtensions
    {
        public static System.Text.Encoding GetEncoding(this PrinterCodePage codePage)
        {
            // The number comes from GetCodePageNumber, so an unmapped code page throws before any
            // encoding is looked up.
            return PrinterEncodings.Instance.GetEncoding(GetCodePageNumber(codePage));
        }

        public static int GetCodePageNumber(this PrinterCodePage codePage)
        {
            // Maps each listed PrinterCodePage to its .NET code page identifier; Utf8 maps to
            // 65001.
            switch (codePage)
            {
                case PrinterCodePage.Pc437:
                    return 437;
                case PrinterCodePage.Pc850:
                    return 850;
                case PrinterCodePage.Pc860:
                    return 860;
                case PrinterCodePage.Pc863:
                    return 863;
                case PrinterCodePage.Pc865:
                    return 865;
                case PrinterCodePage.Pc866:
                    return 866;
                case PrinterCodePage.Wpc1258:
                    return 1258;
                case PrinterCodePage.Pc858:
                    return 858;
                case PrinterCodePage.Utf8:
                    return 65001;
                default:
                    // Any member not listed above throws NotSupportedException.
                    throw new NotSupportedException();
            }
        }
    }

    /// <summary>
    /// Параметры области печати
    /// </summary>
    internal class PrintAreaSettings
    {
        /// <summary>
        /// Dots per millimetre, used to turn the printable width in millimetres into dots.
        /// </summary>
        public const byte DotsPerMillimeter = 8;

        private readonly byte _leftMargin;
        private readonly byte _defaultDensity;
        private readonly Justification _justification;
        private readonly ushort _printableWidthInDots;
        private readonly SizeF _characterSize;

        public PrintAreaSettings(ushort printableWidthInMm, float characterWidth, float characterHeight)
        {
            // Margin, density and justification are fixed and do not depend on the constructor
            // arguments.
            _leftMargin = 0;
            _defaultDensity = 64;
            _justification = Justification.Left;
            // The product is computed as an int and then narrowed to ushort: 72 mm gives 576 dots
            // and 80 mm gives 640. From 8192 mm upward the value wraps.
            _printableWidthInDots = (ushort)(DotsPerMillimeter * printableWidthInMm);
            _characterSize = new SizeF(characterWidth, characterHeight);
        }

        public byte LeftMargin
        {
            get { return _leftMargin; }
        }

        public byte DefaultDensity
        {
            get { return _defaultDensity; }
        }

        public Justification Justification
        {
            get { return _justification; }
        }

        public ushort PrintableWidthInDots
        {
            get { return _printableWidthInDots; }
        }

        public SizeF CharacterSize
        {
            get { return _characterSize; }
        }
    }

    /// <summary>
    /// Термопринтер, управляемый командами ESC/POS
    /// </summary>
    internal class EscPosThermalPrinter : IPrinter, IDisposable, IPrinterStatus
    {
        /// <summary>
        /// Slots for raster lines numbered from 1, where the index is the line number minus 1. The
        /// 1199 slots cap how many lines one image can hold.
        /// </summary>
        private readonly byte[][] _imageLines;
        private readonly EscPosPrinterDescriptionBase _description;
        private IDeviceConnection _connection;
        /// <summary>
        /// ApplySettings rebuilds this on every Initialize and ReloadSettings, and GetFontMetrics
        /// and GetPrintableWidth read the latest one.
        /// </summary>
        private PrintAreaSettings _printArea;
        private ThermalPrinterCommands _commands;
        /// <summary>
        /// Time of the last full Initialize; EnsureFreshInitialization compares it with
        /// DateTime.Now.
        /// </summary>
        private DateTime _lastInitialization;
        private CachedValue<IPrinterStatus> _statusCache;

        /// <summary>
        /// Protected so that subclasses can send extra commands. Dispose sets it to null.
        /// </summary>
        protected ThermalPrinterCommands Commands
        {
            get { return _commands; }
            set { _commands = value; }
        }

        public EscPosThermalPrinter(IDeviceConnection connection, EscPosPrinterDescriptionBase description)
        {
            _description = description;
            _connection = connection;
            // Commands must exist before Initialize, because Initialize sends the reset and setup
            // through it.
            Commands = new ThermalPrinterCommands(connection);
            Initialize();
            // Every reconnect sends the full reset and setup again over the new link.
            connection.Reconnected += (sender, args) => Initialize();
            // The reader shares the same connection but builds its own ThermalPrinterCommands over
            // it.
            PrinterStatusReader statusReader = description.CreateStatusReader(connection);
            // The lifetime is 1000 ms and computeNow is false. No status query goes out until a
            // status property is first read, and after that at most one set of queries is sent per
            // second.
            StatusCache = new CachedValue<IPrinterStatus>(1000d, () =>
            {
                // While the connection is closed no query is sent, and a placeholder reports
                // connected, ready and free of errors.
                if (connection.IsOpen)
                {
                    return statusReader.ReadStatus();
                }

                return new SimplePrinterStatus(true);
            }, false);
            // Allocated after Initialize, which does not touch the image slots.
            _imageLines = new byte[1199][];
        }

        public CachedValue<IPrinterStatus> StatusCache
        {
            get { return _statusCache; }
            private set { _statusCache = value; }
        }

        public bool IsReady
        {
            get
            {
                // A null status makes this false. Otherwise the cached status, this printer's own
                // HasError and IsBusy all have to pass.
                return StatusCache.Value != null && StatusCache.Value.IsReady && !HasError && !IsBusy;
            }
        }

        public bool HasError
        {
            get
            {
                // With a null status IsConnected is false, so HasError is true. Since
                // IsCoverClosed is the negation of IsCoverOpen, a null status counts as cover
                // closed.
                return !IsConnected || !IsCoverClosed || HasMechanicalError || HasCutterError || IsPaperOut || HasUnrecoverableError;
            }
        }

        public bool IsBusy
        {
            get { return StatusCache.Value != null && StatusCache.Value.IsBusy; }
        }

        public bool IsConnected
        {
            get { return StatusCache.Value != null && StatusCache.Value.IsConnected; }
        }

        public bool IsCoverClosed
        {
            get { return !IsCoverOpen; }
        }

        public bool HasMechanicalError
        {
            get { return StatusCache.Value != null && StatusCache.Value.HasMechanicalError; }
        }

        public bool HasCutterError
        {
            get { return StatusCache.Value != null && StatusCache.Value.HasCutterError; }
        }

        public bool IsPaperOut
        {
            get { return StatusCache.Value != null && StatusCache.Value.IsPaperOut; }
        }

        public bool IsPaperNearEnd
        {
            get { return StatusCache.Value != null && StatusCache.Value.IsPaperNearEnd; }
        }

        public bool HasUnrecoverableError
        {
            get { return StatusCache.Value != null && StatusCache.Value.HasUnrecoverableError; }
        }

        public bool IsCoverOpen
        {
            get { return StatusCache.Value != null && StatusCache.Value.IsCoverOpen; }
        }

        public bool IsOnline
        {
            get { return StatusCache.Value != null && StatusCache.Value.IsOnline; }
        }

        public bool IsFiscal
        {
            // This driver never reports itself as a fiscal device.
            get { return false; }
        }

        public bool SupportsStatus
        {
            get { return true; }
        }

        /// <summary>
        /// Callers that size text from these metrics get the same scaling that PrintLine applies to
        /// the same font.
        /// </summary>
        public IFontMetrics GetFontMetrics(PrinterFont font)
        {
            ushort width = _printArea.PrintableWidthInDots;
            float characterWidth = _printArea.CharacterSize.Width;
            float characterHeight = _printArea.CharacterSize.Height;
            // For example, a 12×24 character gives 24×48 for DoubleWidth and 24×24 for Bold.
            float doubleWidth = characterWidth * 2f;
            float doubleHeight = characterHeight * 2f;

            switch (font)
            {
                case PrinterFont.Regular:
                case PrinterFont.Shtrih1:
                    return new FontMetrics(width, characterWidth, characterHeight);
                case PrinterFont.DoubleWidth:
                case PrinterFont.Shtrih2:
                    return new FontMetrics(width, doubleWidth, doubleHeight);
                case PrinterFont.Bold:
                case PrinterFont.Shtrih4:
                    return new FontMetrics(width, doubleWidth, characterHeight);
                default:
                    // Fonts that are not listed fall back to normal size, as they do in PrintLine.
                    return new FontMetrics(width, characterWidth, characterHeight);
            }
        }

        public void PrintLine(PrinterFont font, string text)
        {
            // Sends the setup again first if more than a minute has passed since the last
            // Initialize.
            EnsureFreshInitialization();

            // Each branch sets the scale, prints the text and feeds one line.
            switch (font)
            {
                case PrinterFont.Regular:
                case PrinterFont.Shtrih1:
                    Commands.SetCharacterSize(CharacterScale.Normal, CharacterScale.Normal);
                    Commands.PrintText(text);
                    Commands.PrintAndLineFeed();
                    break;
                case PrinterFont.DoubleWidth:
                case PrinterFont.Shtrih2:
                    Commands.SetCharacterSize(CharacterScale.Double, CharacterScale.Double);
                    Commands.PrintText(text);
                    Commands.PrintAndLineFeed();
                    // The scale goes back to normal so that the next command starts from the
                    // default size.
                    Commands.SetCharacterSize(CharacterScale.Normal, CharacterScale.Normal);
                    break;
                case PrinterFont.Bold:
                case PrinterFont.Shtrih4:
                    // Scaled Double then Normal, which matches GetFontMetrics doubling only the
                    // width for Bold.
                    Commands.SetCharacterSize(CharacterScale.Double, CharacterScale.Normal);
                    Commands.PrintText(text);
                    Commands.PrintAndLineFeed();
                    Commands.SetCharacterSize(CharacterScale.Normal, CharacterScale.Normal);
                    break;
                default:
                    Commands.SetCharacterSize(CharacterScale.Normal, CharacterScale.Normal);
                    Commands.PrintText(text);
                    Commands.PrintAndLineFeed();
                    break;
            }
        }

        private void EnsureFreshInitialization()
        {
            // Only PrintLine calls this check, so feeds, cuts, QR codes and images never refresh
            // the setup.
            if (DateTime.Now - _lastInitialization > TimeSpan.FromMinutes(1d))
            {
                Initialize();
            }
        }

        public void FeedLines(byte lines)
        {
            // Line spacing is reset before the feed, and print mode 0 is selected after it.
            Commands.SetDefaultLineSpacing();
            Commands.PrintAndFeedLines(lines);
            Commands.SelectPrintMode(0);
        }

        public void FeedDots(byte dots)
        {
            // Feeds twice the requested dots in steps of at most 255: 200 becomes 400, sent as 255
            // and then 145. A value of 0 sends nothing.
            int remaining = dots * 2;
            while (remaining > 0)
            {
                byte step = (byte)Math.Min(remaining, byte.MaxValue);
                Commands.PrintAndFeedDots(step);
                remaining -= step;
            }
        }

        public virtual void Cut(CutMode mode)
        {
            // Descriptions flagged AutoOrWithoutCutter get no cut command and no exception.
            if (_description.AutoOrWithoutCutter)
            {
                return;
            }

            // Full and Partial send the same CutPaper command; any other mode throws
            // NotSupportedException.
            if (mode == CutMode.Full || mode == CutMode.Partial)
            {
                Commands.CutPaper();
                return;
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Repeats the logic of Cut instead of calling it, so overriding Cut does not change
        /// FeedAndCut.
        /// </summary>
        public virtual void FeedAndCut(CutMode mode)
        {
            // The KnifeDistance lines are fed before the cutter check, so the feed happens even
            // when no cut follows.
            if (_description.KnifeDistance > 0)
            {
                FeedLines(_description.KnifeDistance);
            }

            if (_description.AutoOrWithoutCutter)
            {
                return;
            }

            if (mode == CutMode.Full || mode == CutMode.Partial)
            {
                Commands.CutPaper();
                return;
            }

            throw new NotSupportedException();
        }

        public virtual int GetPrintableWidth()
        {
            return _printArea.PrintableWidthInDots;
        }

        public void SetImageLine(short lineNumber, byte[] data)
        {
            // Line numbers start at 1. A line number of 0, or one above 1199, throws
            // IndexOutOfRangeException.
            _imageLines[lineNumber - 1] = data;
        }

        public virtual void PrintImageLines(short firstLine, short lastLine)
        {
            // Takes the slots from firstLine to lastLine inclusive, and every slot in that range
            // must already be set. An empty range makes Max throw InvalidOperationException.
            byte[][] lines = _imageLines.Skip(firstLine - 1).Take(lastLine - firstLine + 1).ToArray();
            // The width in dots comes from the longest line: a 48-byte line gives 384 columns.
            int width = lines.Max(line => line.Length) * 8;
            int height = lines.Length;

            Commands.SetJustification(Justification.Center);

            // Three bytes per column give stripes 24 rows high, to suit the 24-dot bit image mode.
            int bytesPerColumn = 3;
            int stripeHeight = 8 * bytesPerColumn;
            // Rounds up: a height of 50 gives 2 full stripes plus a remainder, so 3 stripes.
            int stripeCount = height % stripeHeight == 0 ? height / stripeHeight : height / stripeHeight + 1;
            bool[] emptyRow = new bool[width];

            for (int stripe = 0; stripe < stripeCount; stripe++)
            {
                // ToRows runs again for each stripe, and only the 24 rows of this stripe are kept.
                List<bool[]> rows = BitRaster.ToRows(lines, width, height).Skip(stripe * stripeHeight).Take(stripeHeight).ToList();

                // The last stripe is padded with blank rows to a full 24; a height of 50 leaves 2
                // rows, so 22 are added.
                int missingRows = stripeHeight - rows.Count;
                for (int n = 0; n < missingRows; n++)
                {
                    rows.Add(emptyRow);
                }

                // Groups the 24 rows by index / 8 into three groups of eight, kept in order. Each
                // group yields one byte per column, with the top group first.
                List<IGrouping<int, bool[]>> rowGroups = rows
                    .Select((row, index) => new Pair<bool[], int>(row, index))
                    .GroupBy(pair => pair.Second / 8, pair => pair.First)
                    .ToList();

                List<byte> data = new List<byte>(width * bytesPerColumn);
                // The output is column by column, with three bytes per column from top to bottom.
                for (int column = 0; column < width; column++)
                {
                    foreach (IGrouping<int, bool[]> group in rowGroups)
                    {
                        int bit = 0;
                        byte value = 0;
                        foreach (bool[] row in group)
                        {
                            // A row too short to reach this column adds no bit and does not move
                            // the bit position.
                            if (column < row.Length)
                            {
                                if (row[column])
                                {
                                    // Subtraction binds tighter than shift, so this is 1 << (7 -
                                    // bit). The first row of a group sets bit 7, so rows 0 and 7
                                    // both set give 0x81.
                                    value |= (byte)(1 << 7 - bit);
                                }

                                bit++;
                            }
                        }

                        data.Add(value);
                    }
                }

                // Each stripe goes out as one bit image of width × 3 bytes, followed by a line
                // feed.
                Commands.PrintBitImage(BitImageMode.DoubleDensity24Dot, data.ToArray());
                Commands.PrintAndLineFeed();
            }

            // Print mode 0 and left justification are restored after the centred image.
            Commands.SelectPrintMode(0);
            Commands.SetJustification(Justification.Left);
        }

        public void PrintImage(Bitmap bitmap)
        {
            // The image width is cut down to the printable width. The height stays at the bitmap
            // height, which has to fit within the 1199 slots.
            MonochromeImage image = new MonochromeImage(bitmap.Height, Math.Min(bitmap.Width, GetPrintableWidth()), new DefaultPixelFilter());
            image.Load(bitmap, false);

            foreach (ImageBand band in image.Bands)
            {
                foreach (ImageLine line in band.Lines)
                {
                    // Each line goes into the slot given by its Number, which SetImageLine treats
                    // as 1-based.
                    SetImageLine(line.Number, line.Data);
                }
            }

            // Prints every row of the bitmap, from slot 1 up to its height.
            PrintImageLines(1, (short)bitmap.Height);
        }

        public bool SupportsStoredImages
        {
            get { return false; }
        }

        public void PrintRasterImage(byte[] image)
        {
            // The bytes are passed to WriteRaw unchanged, between centre and left justification.
            Commands.SetJustification(Justification.Center);
            Commands.WriteRaw(image);
            Commands.SetJustification(Justification.Left);
        }

        public void Dispose()
        {
            // Lets Dispose be called more than once: after the first call Commands is null, and
            // later calls return at once.
            if (Commands == null)
            {
                return;
            }

            Commands.Dispose();
            Commands = null;
        }

        protected void Initialize()
        {
            // The reset comes first so that the explicit settings after it are not undone by it.
            Commands.InitializePrinter();
            Commands.SetLeftMargin(0, 0);
            Commands.SetCharacterSpacing(0);
            Commands.SelectCharacterSet(0);
            Commands.SetUnderline(UnderlineMode.Off);
            Commands.SetEmphasized(false);
            Commands.SetDoubleStrike(false);
            Commands.SetUpsideDown(false);
            // Code page, font and print area are applied after the basic settings. The timestamp
            // is taken last, once every command has been sent.
            ApplySettings();
            _lastInitialization = DateTime.Now;
        }

        private void ApplySettings()
        {
            System.Text.Encoding encoding = PrinterEncodings.Instance.GetEncoding(_description.EncodingName);
            // A CodePageNumber of -1 selects table 7; any other value is narrowed to a byte.
            byte codePage = (byte)(_description.CodePageNumber == -1 ? 7 : _description.CodePageNumber);
            Commands.SelectCodePage(codePage, encoding);
            Commands.SelectFont(_description.UseFontA ? CharacterFont.FontA : CharacterFont.FontB);

            // Both the selected font and the character size come from UseFontA, so the metrics
            // follow the printed font.
            SizeF fontSize = _description.UseFontA ? _description.FontA : _description.FontB;
            // The print area is rebuilt here, which keeps the width and font metrics current after
            // ReloadSettings too.
            _printArea = new PrintAreaSettings(_description.PaperPrintableWidthInMm, fontSize.Width, fontSize.Height);
            Commands.SetPrintAreaWidth(_printArea.PrintableWidthInDots);
            Commands.SetJustification(_printArea.Justification);
            Commands.SelectPrintMode(0);
        }

        /// <summary>
        /// Does nothing for this printer.
        /// </summary>
        public void EndDocument()
        {
        }

        public byte GetKnifeDistance()
        {
            return _description.KnifeDistance;
        }

        public void ReloadSettings()
        {
            // Applies the settings again without the reset, and leaves _lastInitialization
            // unchanged.
            ApplySettings();
        }

        public bool CanPrintQr()
        {
            return _description.CanPrintQr;
        }

        public void PrintQrCode(string text, QRSizeEnum size)
        {
            Commands.SetJustification(Justification.Center);
            // The module size comes from GetQrModuleSize. The code is centred, and justification
            // returns to left afterwards.
            Commands.PrintQrCode(text, 50, GetQrModuleSize(size));
            Commands.SetJustification(Justification.Left);
        }

        /// <summary>
        /// Small, Medium and Large map to 2, 3 and 4; XLarge and any other value map to 5.
        /// </summary>
        private byte GetQrModuleSize(QRSizeEnum size)
        {
            switch (size)
            {
                case QRSizeEnum.Small:
                    return 2;
                case QRSizeEnum.Medium:
                    return 3;
                case QRSizeEnum.Large:
                    return 4;
                case QRSizeEnum.XLarge:
                default:
                    return 5;
            }
        }
    }

    /// <summary>
    /// Состояние принтера, собранное из байтов состояния
    /// </summary>
    internal class PrinterStatus : IPrinterStatus
    {
        /// <summary>
        /// The flag constructor never sets the busy and cutter-error fields, so they stay false
        /// unless their setters are used.
        /// </summary>
        private bool _isBusy;
        private readonly bool _isConnected;
        private bool _hasMechanicalError;
        private bool _hasCutterError;
        private bool _isPaperOut;
        private bool _hasUnrecoverableError;
        private bool _isCoverOpen;
        private bool _isOnline;
        private bool _isPaperNearEnd;

        public bool IsReady
        {
            // Relies on HasError, which already fails when the printer is not connected.
            get { return !HasError && IsConnected; }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; }
        }

        public bool HasError
        {
            get
            {
                return !IsConnected || !IsCoverClosed || HasMechanicalError || HasCutterError || IsPaperOut || HasUnrecoverableError;
            }
        }

        public bool IsConnected
        {
            get { return _isConnected; }
        }

        public bool IsCoverClosed
        {
            get { return !IsCoverOpen; }
        }

        public bool HasMechanicalError
        {
            get { return _hasMechanicalError; }
            set { _hasMechanicalError = value; }
        }

        public bool HasCutterError
        {
            get { return _hasCutterError; }
            set { _hasCutterError = value; }
        }

        public bool IsPaperOut
        {
            get { return _isPaperOut; }
            set { _isPaperOut = value; }
        }

        public bool HasUnrecoverableError
        {
            get { return _hasUnrecoverableError; }
            set { _hasUnrecoverableError = value; }
        }

        public bool IsCoverOpen
        {
            get { return _isCoverOpen; }
            set { _isCoverOpen = value; }
        }

        public bool IsOnline
        {
            get { return _isOnline; }
            set { _isOnline = value; }
        }

        public bool IsPaperNearEnd
        {
            get { return _isPaperNearEnd; }
            set { _isPaperNearEnd = value; }
        }

        public bool IsFiscal
        {
            get { return false; }
        }

        public bool SupportsStatus
        {
            get { return true; }
        }

        /// <summary>
        /// Leaves every flag false, IsConnected included, so HasError is true and IsReady is false.
        /// </summary>
        public PrinterStatus()
        {
        }

        public PrinterStatus(PrinterStatusFlags printerStatus, ErrorStatusFlags errorStatus, OfflineStatusFlags offlineStatus, PaperRollStatusFlags paperStatus)
        {
            // Paper counts as out if either end sensor reports it.
            IsPaperOut = paperStatus.HasFlag(PaperRollStatusFlags.PaperEndSensor1) || paperStatus.HasFlag(PaperRollStatusFlags.PaperEndSensor2);
            // Near end is reported only when both near-end sensors report it.
            IsPaperNearEnd = paperStatus.HasFlag(PaperRollStatusFlags.NearEndSensor1) && paperStatus.HasFlag(PaperRollStatusFlags.NearEndSensor2);
            HasUnrecoverableError = errorStatus.HasFlag(ErrorStatusFlags.UnrecoverableError);
            IsCoverOpen = offlineStatus.HasFlag(OfflineStatusFlags.CoverOpen);
            // Online is the inverse of the Offline flag.
            IsOnline = !printerStatus.HasFlag(PrinterStatusFlags.Offline);
            HasMechanicalError = errorStatus.HasFlag(ErrorStatusFlags.MechanicalError);
            // A status built from reply bytes counts as connected.
            _isConnected = true;
        }
    }

    /// <summary>
    /// Набор команд ESC/POS с запросами состояния принтера
    /// </summary>
    internal class ThermalPrinterCommands : EscPosCommandSet
    {
        public ThermalPrinterCommands(IDeviceConnection connection)
            : base(connection)
        {
        }

        public StatusResponse ReadStatus()
        {
            // Reads one byte without sending a request. Single throws if the read does not return
            // exactly one byte.
            return (StatusResponse)ReadBytes(1).Single();
        }

        public PrinterStatusFlags GetPrinterStatus()
        {
            return (PrinterStatusFlags)RequestStatus(StatusRequest.PrinterStatus);
        }

        public OfflineStatusFlags GetOfflineStatus()
        {
            return (OfflineStatusFlags)RequestStatus(StatusRequest.OfflineStatus);
        }

        public ErrorStatusFlags GetErrorStatus()
        {
            return (ErrorStatusFlags)RequestStatus(StatusRequest.ErrorStatus);
        }

        public PaperRollStatusFlags GetPaperRollStatus()
        {
            return (PaperRollStatusFlags)RequestStatus(StatusRequest.PaperRollStatus);
        }

        private byte RequestStatus(StatusRequest request)
        {
            // Sends DLE EOT (16, 4) followed by the request code, then reads a single reply byte;
            // Single throws if the reply has any other length.
            Connection.Write(new byte[] { 16, 4, (byte)request });
            return Connection.Read(1).Single();
        }

        public void SendExtendedCommand()
        {
            // Writes a fixed five-byte sequence and reads no reply.
            Connection.Write(new byte[] { 27, 105, 85, 66, 12 });
        }
    }
}
