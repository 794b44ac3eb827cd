using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.Tsp100
{
    /// <summary>
    /// Драйвер чекового принтера с презентером
    /// </summary>
    partial class Descriptor : BaseDescriptor, IDisposable, IPrinter
    {
        #region /1 Инициализация объекта

        private readonly byte[][] __palette;
        private readonly byte __paper_width;
        private readonly bool __fonted;
        private readonly bool __double_wived;
        private readonly bool __retract_ticket;
        private readonly bool __present_ticket;
        private readonly TimeSpan __cut_paper_timeout;
        private Layout __layout;
        private AutoResetEvent __presenter_watch_stop;

        /// <summary>
        /// Конструктор драйвера принтера
        /// </summary>
        /// <param name="port">Порт связи с принтером</param>
        /// <param name="paperWidth">Ширина печатной ленты</param>
        /// <param name="fonted">Использовать основной шрифт</param>
        /// <param name="double_wived">Использовать широкие символы</param>
        /// <param name="retractTicket">Режим презентера с втягиванием чека</param>
        /// <param name="presentTicket">Выдавать чек в презентер вместо выброса</param>
        /// <param name="cutTimeout">Время, после которого не забранный чек втягивается</param>
        public Descriptor(PrinterPort port, byte paperWidth,
                          Boolean fonted, Boolean double_wived,
                          Boolean retractTicket, Boolean presentTicket, TimeSpan cutTimeout)
        {
            /// Сохраняем настройки подключения
            this.__paper_width = paperWidth;
            this.__fonted = fonted;
            this.__double_wived = double_wived;
            this.__retract_ticket = retractTicket;
            this.__present_ticket = presentTicket;
            this.__cut_paper_timeout = cutTimeout;

            this.Commands = new PrinterCommands(port);

            /// Выполняем инициализацию принтера
            this.Configure();
            port.Reconnected += new EventHandler(this.OnReconnected);

            this.StatusCache = new CachedValue<DeviceStatus>(300d, new Func<DeviceStatus>(this.RequestStatus), false);
            this.__palette = new byte[1199][];
            this.__presenter_watch_stop = new AutoResetEvent(false);
        }

        /// <summary>
        /// Выполняет начальную настройку принтера
        /// </summary>
        protected void Configure()
        {
            this.Commands.Initialize();
            this.Commands.SetMotionUnits(0, 0);
            this.Commands.SetCharacterSpacing(0);
            this.Commands.SetPrintSpeed(0);
            this.Commands.SetPrintDensity(87);
            this.Commands.SetJustification(Justification.Left);
            this.Commands.SelectCodeTable(CodeTable.Pc866);
            this.Commands.SetBold(false);
            this.Commands.SetUnderline(false);
            this.Commands.SetInverse(false);

            if (this.__fonted)
                this.__layout = this.__double_wived
                    ? new Layout(this.__paper_width, 18, 24)
                    : new Layout(this.__paper_width, 10, 24);
            else
                this.__layout = new Layout(this.__paper_width, 14, 24);

            this.ApplyLayout();
            this.ApplyPresenterMode();
            this.Commands.EjectTicket();
        }

        /// <summary>
        /// Передает принтеру шрифт и параметры печатной области
        /// </summary>
        private void ApplyLayout()
        {
            this.Commands.SelectFont(this.__fonted ? CharacterFont.FontA : CharacterFont.FontB);
            this.Commands.SetCharacterDensity(this.__double_wived ? CharacterDensity.Normal : CharacterDensity.Condensed);
            this.Commands.SetLeftMargin(this.__layout.LeftMargin);
            this.Commands.SetPrintAreaWidth(this.__layout.PrintWidth);
            this.Commands.SetLineSpacing(this.__layout.LineSpacing);
            this.Commands.SetPrintDirection(this.__layout.PrintDirection);
        }

        /// <summary>
        /// Выставляет режим работы презентера
        /// </summary>
        private void ApplyPresenterMode()
        {
            if (this.__retract_ticket)
            {
                this.Commands.SetRetractMode();
                return;
            }
            this.Commands.SetEjectMode();
        }

        private void OnReconnected(object sender, EventArgs e)
        {
            this.Configure();
        }

        /// <summary>
        /// Сбрасывает настройки печати
        /// </summary>
        public void Reset()
        {
            this.StopPresenterWatch();
            this.ApplyPresenterMode();
            this.ApplyLayout();
        }

        public void Dispose()
        {
            if (this.Commands == null)
                return;
            this.Commands.Dispose();
            this.Commands = null;
        }

        #endregion

        #region /2 Запрос состояния

        protected PrinterCommands Commands { get; set; }

        protected CachedValue<DeviceStatus> StatusCache { get; set; }

        protected DeviceStatus Status
        {
            get { return this.StatusCache.Value; }
        }

        protected PaperStatus PaperStatus
        {
            get
            {
                if (this.Status == null)
                    return null;
                return this.Status.PaperStatus;
            }
        }

        protected UserStatus UserStatus
        {
            get
            {
                if (this.Status == null)
                    return null;
                return this.Status.UserStatus;
            }
        }

        protected RecoverableErrors RecoverableErrors
        {
            get
            {
                if (this.Status == null)
                    return null;
                return this.Status.RecoverableErrors;
            }
        }

        protected UnrecoverableErrors UnrecoverableErrors
        {
            get
            {
                if (this.Status == null)
                    return null;
                return this.Status.UnrecoverableErrors;
            }
        }

        public bool IsReady
        {
            get { return !this.HasError && !this.IsBusy; }
        }

        public bool HasError
        {
            get
            {
                return !this.IsStatusAvailable || !this.IsCoverClosed || this.HasCutterError
                    || this.IsPaperJammed || this.IsPaperOut || this.HasUnrecoverableError;
            }
        }

        public bool IsBusy
        {
            get { return this.UserStatus != null && this.UserStatus.Spooling; }
        }

        public bool IsStatusAvailable
        {
            get { return this.Status != null; }
        }

        public bool IsCoverClosed
        {
            get { return !this.IsCoverOpen; }
        }

        public bool HasCutterError
        {
            get { return this.UnrecoverableErrors != null && this.UnrecoverableErrors.CutterError; }
        }

        public bool IsPaperJammed
        {
            get { return this.RecoverableErrors != null && this.RecoverableErrors.PaperJam; }
        }

        public bool IsPaperOut
        {
            get { return this.PaperStatus != null && this.PaperStatus.PaperOut; }
        }

        public bool HasUnrecoverableError
        {
            get
            {
                if (this.UnrecoverableErrors == null)
                    return false;
                return this.UnrecoverableErrors.CutterError || this.UnrecoverableErrors.HardwareError;
            }
        }

        public bool IsCoverOpen
        {
            get { return this.UserStatus != null && this.UserStatus.CoverOpen; }
        }

        public bool IsDrawerOpen
        {
            get { return false; }
        }

        public bool IsPaperNearEnd
        {
            get { return this.PaperStatus != null && this.PaperStatus.NearPaperEnd; }
        }

        public bool IsTicketInPresenter
        {
            get { return this.PaperStatus != null && this.PaperStatus.TicketPresent; }
        }

        public bool IsPaperPathClear
        {
            get { return !this.IsPaperJammed; }
        }

        /// <summary>
        /// Запрашивает состояние принтера
        /// </summary>
        /// <returns>Состояние или null, если принтер не ответил</returns>
        protected DeviceStatus RequestStatus()
        {
            try
            {
                return this.Commands.RequestStatus();
            }
            catch (Exception ex)
            {
                Log.Error("", new object[0]);
                Log.Exception(ex);
                return null;
            }
        }

        #endregion

        #region 3 Печать строк

        /// <summary>
        /// Возвращает размеры символов выбранного шрифта
        /// </summary>
        /// <param name="font">Шрифт</param>
        public IFontMetrics GetFontMetrics(PrinterFont font)
        {
            ushort printWidth = this.__layout.PrintWidth;
            Size size = this.__layout.CharacterSize;
            byte charWidth = (byte)size.Width;
            byte charHeight = (byte)size.Height;
            byte doubleWidth = (byte)(charWidth * 2);
            byte doubleHeight = (byte)(charHeight * 2);

            switch (font)
            {
                case PrinterFont.Regular:
                case PrinterFont.Shtrih1:
                    return new FontMetrics(printWidth, charWidth, charHeight);
                case PrinterFont.DoubleWidth:
                case PrinterFont.Shtrih2:
                    return new FontMetrics(printWidth, doubleWidth, doubleHeight);
                case PrinterFont.Bold:
                case PrinterFont.Shtrih4:
                    return new FontMetrics(printWidth, doubleWidth, charHeight);
                default:
                    return new FontMetrics(printWidth, charWidth, charHeight);
            }
        }

        /// <summary>
        /// Печатает строку в принтер определенным шрифтом
        /// </summary>
        /// <param name="font">Выбранный шрифт из доступных</param>
        /// <param name="message">Сообщение</param>
        public void PrintString(PrinterFont font, String message)
        {
            switch (font)
            {
                case PrinterFont.DoubleWidth:
                case PrinterFont.Shtrih2:
                    this.Commands.SetCharacterSize(CharacterScale.Double, CharacterScale.Double);
                    this.Commands.PrintText(message);
                    this.Commands.LineFeed();
                    this.Commands.SetCharacterSize(CharacterScale.Normal, CharacterScale.Normal);
                    return;
                case PrinterFont.Bold:
                case PrinterFont.Shtrih4:
                    this.Commands.SetCharacterSize(CharacterScale.Double, CharacterScale.Normal);
                    this.Commands.PrintText(message);
                    this.Commands.LineFeed();
                    this.Commands.SetCharacterSize(CharacterScale.Normal, CharacterScale.Normal);
                    return;
                default:
                    this.Commands.SetCharacterSize(CharacterScale.Normal, CharacterScale.Normal);
                    this.Commands.PrintText(message);
                    this.Commands.LineFeed();
                    return;
            }
        }

        #endregion

        #region /4 Управление принтером

        /// <summary>
        /// Прогоняет бумагу на заданное число строк
        /// </summary>
        public void FeedLines(byte lines)
        {
            this.Commands.FeedLines(lines);
        }

        /// <summary>
        /// Прогоняет бумагу на заданную длину
        /// </summary>
        public void FeedPaper(byte length)
        {
            int remaining = length * 2;
            while (remaining > 0)
            {
                byte step = (byte)Math.Min(remaining, byte.MaxValue);
                this.Commands.FeedDots(step);
                remaining -= step;
            }
        }

        /// <summary>
        /// Передает данные принтеру без изменений
        /// </summary>
        public void SendRaw(byte[] data)
        {
            this.Commands.Write(data);
        }

        public void OpenCashDrawer()
        {
        }

        public byte ReadDrawerState()
        {
            return 0;
        }

        #endregion

        #region /5 Работа с графикой

        public bool CanPrintImages
        {
            get { return true; }
        }

        /// <summary>
        /// Ширина изображения в точках
        /// </summary>
        public virtual int GetImageWidth()
        {
            return this.__layout.PrintWidth * 76 / this.__paper_width;
        }

        /// <summary>
        /// Загружает строку изображения в графическую палитру
        /// </summary>
        /// <param name="slot">Слот для загрузки</param>
        /// <param name="line">Строка</param>
        public void LoadLineToPalette(Int16 slot, Byte[] line)
        {
            this.__palette[slot - 1] = line;
        }

        /// <summary>
        /// Печатает строки изображения из графической палитры
        /// </summary>
        /// <param name="startSlot">Начальный слот</param>
        /// <param name="endSlot">Конечный слот</param>
        public virtual void PrintLinesFromPalette(Int16 startSlot, Int16 endSlot)
        {
            byte[][] lines = this.__palette.Skip(startSlot - 1).Take(endSlot - startSlot + 1).ToArray();
            int width = lines.Max(line => line.Length) * 8;
            int height = lines.Length;

            this.Commands.SetPrintDirection(PrintDirection.Unidirectional);

            int bytesPerColumn = 3;
            int bandHeight = 8 * bytesPerColumn;
            int bands = height % bandHeight == 0 ? height / bandHeight : height / bandHeight + 1;
            bool[] emptyRow = new bool[width];
            bool[][] bits = this.ToBits(lines, width, height);

            for (int band = 0; band < bands; band++)
            {
                List<bool[]> rows = bits.Skip(band * bandHeight).Take(bandHeight).ToList();
                int missing = bandHeight - rows.Count;
                for (int n = 0; n < missing; n++)
                    rows.Add(emptyRow);

                var groups = rows
                    .Select((row, index) => new { Row = row, Index = index })
                    .GroupBy(item => item.Index / 8, item => item.Row)
                    .ToList();

                List<byte> data = new List<byte>(width * bytesPerColumn);
                for (int column = 0; column < width; column++)
                {
                    foreach (var group in groups)
                    {
                        int bit = 0;
                        byte value = 0;
                        foreach (bool[] row in group)
                        {
                            if (column < row.Length)
                            {
                                if (row[column])
                                    value |= (byte)(1 << 7 - bit);
                                bit++;
                            }
                        }
                        data.Add(value);
                    }
                }

                this.Commands.SetLineSpacing(0);
                this.Commands.PrintBitImage(BitImageMode.Dots24DoubleDensity, data.ToArray());
            }

            this.Commands.SetLineSpacing(this.__layout.LineSpacing);
            this.Commands.SetPrintDirection(PrintDirection.Bidirectional);
        }

        /// <summary>
        /// Печатает изображение
        /// </summary>
        public void PrintImage(Bitmap bitmap)
        {
            ImageRasterizer rasterizer = new ImageRasterizer(bitmap.Height, this.GetImageWidth(), new DefaultDithering());
            rasterizer.Load(bitmap, false);

            foreach (ImageBlock block in rasterizer.Blocks)
            {
                foreach (ImageLine line in block.Lines)
                    this.LoadLineToPalette(line.Slot, line.Data);
            }

            this.PrintLinesFromPalette(1, (short)bitmap.Height);
        }

        /// <summary>
        /// Раскладывает строки изображения на отдельные точки
        /// </summary>
        private bool[][] ToBits(byte[][] lines, int width, int height)
        {
            bool[][] rows = new bool[height][];
            for (int row = 0; row < height; row++)
            {
                byte[] line = lines[row];
                bool[] bits = new bool[width];
                for (int index = 0; index < line.Length; index++)
                    new BitArray(new byte[] { line[index] }).CopyTo(bits, index * 8);
                rows[row] = bits;
            }
            return rows;
        }

        public bool SupportsQrCode()
        {
            return false;
        }

        public void PrintQrCode(string text, QRSizeEnum size)
        {
            throw new InvalidOperationException("");
        }

        #endregion

        #region /6 Отрезка чека и презентер

        /// <summary>
        /// Режет бумагу
        /// </summary>
        public virtual void CutPaper(CutType type)
        {
            this.Cut(type);
        }

        /// <summary>
        /// Завершает чек отрезкой
        /// </summary>
        public virtual void FinishReceipt(CutType type)
        {
            this.Cut(type);
        }

        private void Cut(CutType type)
        {
            if (type != CutType.Full && type != CutType.Partial)
                throw new NotSupportedException();

            this.Commands.Cut();

            if (this.__present_ticket)
            {
                this.PresentTicket();
                this.StartPresenterWatch();
                return;
            }
            this.Commands.EjectTicket();
        }

        private void PresentTicket()
        {
            this.Commands.PresentTicket(12);
        }

        /// <summary>
        /// Запускает ожидание, пока клиент заберет чек
        /// </summary>
        private void StartPresenterWatch()
        {
            if (this.__cut_paper_timeout <= TimeSpan.Zero)
                return;
            this.__presenter_watch_stop.Reset();
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.WatchPresenter));
        }

        private void StopPresenterWatch()
        {
            this.__presenter_watch_stop.Set();
        }

        /// <summary>
        /// Втягивает чек, если его не забрали за отведенное время
        /// </summary>
        private void WatchPresenter(object state)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (true)
            {
                if (this.__presenter_watch_stop.WaitOne(TimeSpan.FromSeconds(1d)))
                    return;
                if (this.StatusCache.Value == null)
                    return;
                if (!this.StatusCache.Value.PaperStatus.TicketPresent)
                    return;
                if (stopwatch.Elapsed >= this.__cut_paper_timeout)
                    break;
            }
            this.Commands.RetractTicket();
        }

        #endregion

        #region /7 Параметры печатной области

        private class Layout
        {
            public const byte DotsPerMillimeter = 8;

            private readonly byte __left_margin;
            private readonly byte __line_spacing;
            private readonly PrintDirection __print_direction;
            private readonly ushort __print_width;
            private readonly Size __character_size;

            public Layout(ushort paperWidth, ushort charWidth, ushort charHeight)
            {
                this.__left_margin = 0;
                this.__line_spacing = 64;
                this.__print_direction = PrintDirection.Bidirectional;
                this.__print_width = (ushort)(DotsPerMillimeter * paperWidth);
                this.__character_size = new Size((int)charWidth, (int)charHeight);
            }

            public byte LeftMargin
            {
                get { return this.__left_margin; }
            }

            public byte LineSpacing
            {
                get { return this.__line_spacing; }
            }

            public PrintDirection PrintDirection
            {
                get { return this.__print_direction; }
            }

            public ushort PrintWidth
            {
                get { return this.__print_width; }
            }

            public Size CharacterSize
            {
                get { return this.__character_size; }
            }
        }

        #endregion
    }
}
