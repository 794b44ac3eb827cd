using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;

using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.Utils;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Devices
{
    internal partial class TextPrinter : PrinterDevice, IDisposable, IImagePrinter
    {
        protected class PrinterStatus
        {
            public bool IsBillTakenInFront { get; set; }
            public bool IsBillRetractWasteBinOverfull { get; set; }
            public bool IsPrintHeadRibbonOut { get; set; }
            public bool IsPrintHeadUnapliedPower { get; set; }
            public bool IsPrintHeadOverheated { get; set; }
            public bool IsLeverReleased { get; set; }
            public bool IsLockerOpened { get; set; }
            public bool IsPaperOutOnPresenter { get; set; }
            public bool IsPaperBeforeHead { get; set; }
        }

        private class PrinterFontDescription
        {
            public PrinterFontDescription(int length, Graphics g, Font font)
            {
                SizeF size = g.MeasureString("W", font, int.MaxValue, StringFormat.GenericTypographic);

                if (size.Width > 255)
                    throw new DeviceException("Невозможно использовать такую строку для печати");

                if (size.Height > 255)
                    throw new DeviceException("Невозможно использовать такую строку для печати");

                Font = font;
                PrintSize = size;
                PrinterSize = PrintSize.ToSize();
                BitmapSize = new Size(length * PrinterSize.Width, PrinterSize.Height);
            }

            public Font Font
            {
                get;
                private set;
            }

            public SizeF PrintSize
            {
                get;
                private set;
            }

            public Size PrinterSize
            {
                get;
                private set;
            }

            public Size BitmapSize
            {
                get;
                private set;
            }
        }

        private abstract class PrintingCommand
        {
            public abstract void Invoke(PrintPageEventArgs args, ref float offset, float max);
        }

        private class PrintStringCommand : PrintingCommand
        {
            public PrintStringCommand(string text, PrinterFontDescription font)
            {
                Text = text;
                Font = font;
            }

            public string Text
            {
                get;
                private set;
            }

            public PrinterFontDescription Font
            {
                get;
                private set;
            }

            public override void Invoke(PrintPageEventArgs args, ref float offset, float max)
            {
                float height = Font.PrintSize.Height;

                //Строка не помещается на текущей странице, но поместится на следующей
                if (offset + height > max && height <= max)
                {
                    args.HasMorePages = true;
                    return;
                }

                args.Graphics.DrawString(Text, Font.Font, Brushes.Black, new PointF(0, offset));
                offset += height;
            }
        }

        private class PrintImageCommand : PrintingCommand
        {
            public PrintImageCommand(Bitmap image, PrinterResolution resolution)
            {
                Image = image;
                Resolution = resolution;
            }

            public Bitmap Image
            {
                get;
                private set;
            }

            public PrinterResolution Resolution
            {
                get;
                private set;
            }

            public override void Invoke(PrintPageEventArgs args, ref float offset, float max)
            {
                float height = Image.Height * _symbolLength / Image.VerticalResolution;

                //Изображение не помещается на текущей странице, но поместится на следующей
                if (offset + height > max && height <= max)
                {
                    args.HasMorePages = true;
                    return;
                }

                args.Graphics.DrawImage(Image, new PointF(0, offset));
                offset += height;
            }
        }

        private class PrintLogoCommand : PrintImageCommand
        {
            public PrintLogoCommand(short number, short height, byte[][] logo, PrinterResolution resolution, int printerWidth)
                : base(CreateBitmap(number, height, logo, resolution, printerWidth), resolution)
            {
            }

            private static Bitmap CreateBitmap(short number, short height, byte[][] logo, PrinterResolution resolution, int printerWidth)
            {
                Bitmap bitmap = new Bitmap(printerWidth * 8, height, PixelFormat.Format1bppIndexed);
                bitmap.SetResolution(resolution.X, resolution.Y);

                for (int i = number - 1; i < height; i++)
                {
                    byte[] line = logo[i].Select(value => ByteHelper.ReverseBits(value)).ToArray();

                    BitmapData data = bitmap.LockBits(new Rectangle(0, i, bitmap.Width, 1), ImageLockMode.ReadWrite, bitmap.PixelFormat);
                    Marshal.Copy(line, 0, data.Scan0, line.Length);
                    bitmap.UnlockBits(data);
                }

                return bitmap;
            }
        }

        //Минимальная длина строки печати
        private const int MinPrinterLength = 24;

        //Количество пунктов в дюйме
        private static float _symbolLength = 72F;

        //В этом списке команд накапливаются элементы для печати
        private readonly Queue<PrintingCommand> _printingCommands;

        //Ширина принтера
        private readonly int _printerWidth;

        //Хранимые логотипы
        private readonly byte[][] _images;

        //Удобные для работы шрифты
        private readonly PrinterFontDescription _defaultFont;
        private readonly PrinterFontDescription _boldFont;
        private readonly PrinterFontDescription _italicFont;
        private readonly PrinterFontDescription _bigFont;
        private readonly PrinterResolution _resolution;

        private readonly bool _isVirtual;

        /// <summary>
        /// Объект печати
        /// </summary>
        private PrintDocument _document;

        /// <summary>
        /// Доступ к общим ресурсам информации о принтере
        /// </summary>
        protected MutablePropertyProtector<PrinterStatus> PrinterState { get; set; }
        /// <summary>
        /// Общая информация о принтере
        /// </summary>
        protected PrinterStatus PrinterInfo { get { return PrinterState.Value; } }

        /// <summary>
        /// Доступен ли
        /// </summary>
        public bool IsAvailable { get { return !IsOffline && !IsError; } }

        /// <summary>
        /// Не отвечает
        /// </summary>
        public bool IsError { get { return PrinterState != null && PrinterState.IsFaulted; } }

        /// <summary>
        /// Список устройств доступен
        /// </summary>
        public bool IsConnected { get { return PrinterInfo != null; } }

        /// <summary>
        /// Принтер на связи
        /// </summary>
        public bool IsOnline { get { return PrinterInfo != null && PrinterInfo.IsLeverReleased; } }

        /// <summary>
        /// Ошибка подачи денег
        /// </summary>
        public bool IsJamError { get { return PrinterInfo != null && PrinterInfo.IsBillRetractWasteBinOverfull; } }

        /// <summary>
        /// Принтер поврежден
        /// </summary>
        public bool IsTechnicalError { get { return PrinterInfo != null && PrinterInfo.IsPrintHeadUnapliedPower; } }

        /// <summary>
        /// Принтер не работает
        /// </summary>
        public bool IsOffline { get { return !IsConnected || !IsOnline || IsCoverOpen || IsTechnicalError || IsJamError || IsPaperError; } }

        /// <summary>
        /// Заканчивается чековая лента
        /// </summary>
        public bool IsLowPaper { get { return PrinterInfo != null && PrinterInfo.IsPaperBeforeHead; } }

        /// <summary>
        /// Выдвижное устройство находится в опасной зоне
        /// </summary>
        public bool IsTakeBill { get { return PrinterInfo != null && PrinterInfo.IsBillTakenInFront; } }

        /// <summary>
        /// Имеется ошибка "Закончилась чековая лента"
        /// </summary>
        public bool IsPaperError { get { return PrinterInfo != null && PrinterInfo.IsPaperOutOnPresenter; } }

        /// <summary>
        /// Крышка открыта
        /// </summary>
        public bool IsCoverOpen { get { return PrinterInfo != null && PrinterInfo.IsLockerOpened; } }

        /// <summary>
        /// Обрыв ленты
        /// </summary>
        public bool IsLentaBreak { get { return false; } }

        /// <summary>
        /// Сработал датчик открытия фальшбортика
        /// </summary>
        public bool IsCoverSensor { get { return PrinterInfo != null && PrinterInfo.IsPrintHeadRibbonOut; } }

        /// <summary>
        /// Доступна операция печати
        /// </summary>
        public bool IsCanPrint { get { return true; } }

        /// <summary>
        /// Создать промышленный или виртуальный печатающее устройство
        /// </summary>
        /// <param name="name">Имя принтера</param>
        /// <param name="length">Длина строки</param>
        /// <param name="fontName">Шрифт сообщений</param>
        /// <param name="fontSize">Размер шрифта сообщений</param>
        public TextPrinter(string name, int length, string fontName, float fontSize)
        {
            _resolution = new PrinterResolution { X = 204, Y = 200 };

            _symbolLength = 576F / 8F;

            List<string> installedPrinters = System.Drawing.Printing.PrinterSettings.InstalledPrinters.OfType<string>().ToList();

            if (!installedPrinters.Any())
                throw new DeviceException(@"Установите сначала принтер. Для запуска бонусной программы необходимо наличие минимум 1 принтера в системе");

            if (!string.IsNullOrWhiteSpace(name))
                if (installedPrinters.All(printerName => printerName != name))
                    throw new DeviceException(@"Принтер """ + name + @""" не установлен. Для продолженияи работы необходимо установить этот принтер или выполните настройку бонусной программы для использования другого принтера");

            _images = new byte[1199][];
            _printingCommands = new Queue<PrintingCommand>();
            _document = new PrintDocument();

            if (!string.IsNullOrWhiteSpace(name))
            {
                _document.PrinterSettings.PrinterName = name;
                _isVirtual = (name == @"Microsoft XPS Document Writer");

                if (_isVirtual)
                    _document.PrinterSettings.PrintToFile = true;
            }

            _document.PrintController = new StandardPrintController();
            _document.PrintPage += IntPrint;
            _document.EndPrint += delegate { };

            bool isAutoLength = length == 0;

            using (Graphics g = _document.PrinterSettings.CreateMeasurementGraphics())
            {
                g.PageUnit = GraphicsUnit.Point;
                Font font = CreateFont(fontName, fontSize, FontStyle.Regular);

                if (!MeasureText(g, font))
                    throw new DeviceException("Была установлена поддержка текста не всех видов");

                PageSettings pageSettings = _document.PrinterSettings.DefaultPageSettings;
                _resolution = pageSettings.PrinterResolution;

                if (_resolution.X == 0)
                    _resolution.X = _resolution.Y;

                if (_resolution.Y == 0)
                    _resolution.Y = _resolution.X;

                if (_resolution.X == 0)
                    _resolution = new PrinterResolution { X = 600, Y = 600 };

                float maxLength = (float)(Math.Floor(pageSettings.Landscape ? pageSettings.PrintableArea.Height : pageSettings.PrintableArea.Width) / 100d * _symbolLength);

                //Calc the length of the printing line
                if (isAutoLength)
                {
                    //Если длина бумаги установлена автоматически, попробуем подобрать максимальную длину исходя из границы ленты

                    string text = string.Empty;

                    float currentLength = 0;
                    string additionalText = @"#";

                    float padding = g.MeasureString(additionalText, font).Width;

                    while (currentLength < maxLength)
                    {
                        currentLength = g.MeasureString(text += additionalText, font).Width;
                    }

                    length = text.Length;

                    if (currentLength > maxLength + padding / 3f)
                        length--;
                }
                else
                    maxLength = g.MeasureString(new string('X', length), font).Width;

                _defaultFont = new PrinterFontDescription(length, g, font);
                _boldFont = new PrinterFontDescription(length, g, CreateFont(font, FontStyle.Bold));
                _italicFont = new PrinterFontDescription(length, g, CreateFont(font, FontStyle.Italic));
                _bigFont = new PrinterFontDescription(length / 2, g, CreateFont(font.FontFamily, font.Size * 2, FontStyle.Bold));

                //Ширина печати в точках принтера
                _printerWidth = (int)(maxLength / (_symbolLength / _resolution.X));
            };

            if (isAutoLength || length >= MinPrinterLength)
            {
                Trace.WriteLine(string.Format("The printer resolution is {0}x{1} {2}", _resolution.X, _resolution.Y, _resolution.Kind));

                PrinterState = new MutablePropertyProtector<PrinterStatus>(500, GetState, false);

                return;
            }

            throw new DeviceException(string.Format("Принтер с шириной {0} не обеспечивает минимальную необходимую ширину печатки {1}", length, MinPrinterLength));
        }

        /// <summary>
        /// Safe font create
        /// </summary>
        /// <param name="family">Font family or name</param>
        /// <param name="emSize">Font size</param>
        /// <param name="style">Font style</param>
        private Font CreateFont(FontFamily family, float emSize, FontStyle style)
        {
            try
            {
                return new Font(family, emSize, style);
            }
            catch (Exception oException)
            {
                Trace.Exception(oException);
                throw new DeviceException(string.Format("Шрифт {0} не может быть создан", style));
            }
        }

        /// <summary>
        /// Safe font create
        /// </summary>
        /// <param name="family">Font family or name</param>
        /// <param name="emSize">Font size</param>
        /// <param name="style">Font style</param>
        private Font CreateFont(string family, float emSize, FontStyle style)
        {
            try
            {
                return new Font(family, emSize, style);
            }
            catch (Exception oException)
            {
                Trace.Exception(oException);
                throw new DeviceException(string.Format("Шрифт {0} не может быть создан", style));
            }
        }

        /// <summary>
        /// Safe font create from source
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="style">New font style</param>
        private Font CreateFont(Font source, FontStyle style)
        {
            try
            {
                return new Font(source, style);
            }
            catch (Exception oException)
            {
                Trace.Exception(oException);
                throw new DeviceException(string.Format("Шрифт {0} не может быть создан", style));
            }
        }

        /// <summary>
        /// Проверить, правильная ли длина символов
        /// </summary>
        public bool MeasureText(Graphics graphics, Font font)
        {
            const string testMeasureString = "iaZ%#aBlm,.";

            SizeF sizeF = graphics.MeasureString(@"wWgX", font, int.MaxValue, StringFormat.GenericTypographic);
            float fWidth = sizeF.Width / 4;
            bool _result = true;

            foreach (char ch in testMeasureString)
            {
                sizeF = graphics.MeasureString(ch.ToString(), font, int.MaxValue, StringFormat.GenericTypographic);

                if (sizeF.Width != fWidth)
                    _result = false;
            }

            return _result;
        }

        /// <summary>
        /// Установка режима полной заправки
        /// </summary>
        public void ChokeFull() { }

        /// <summary>
        /// Размеры шрифта печати
        /// </summary>
        /// <param name="font">Индекс размера шрифта печати</param>
        public IPrinterFontSize GetFontSize(PrinterFont font)
        {
            PrinterFontDescription description;

            switch (font)
            {
                case PrinterFont.Regular:
                case PrinterFont.Shtrih1:
                    description = _defaultFont;
                    break;
                case PrinterFont.DoubleWidth:
                case PrinterFont.Shtrih2:
                    description = _bigFont;
                    break;
                case PrinterFont.Bold:
                case PrinterFont.Shtrih4:
                    description = _boldFont;
                    break;
                case PrinterFont.Shtrih6:
                    description = _italicFont;
                    break;
                default:
                    description = _defaultFont;
                    break;
            }

            return new PrinterFontSize((ushort)description.BitmapSize.Width, (byte)description.PrinterSize.Width, (byte)description.PrinterSize.Height);
        }

        /// <summary>
        /// Текст печатается завиваясь в рулон
        /// </summary>
        /// <param name="font">Индекс размера шрифта печати</param>
        /// <param name="text">Сообщение для вывода</param>
        public void PrintText(PrinterFont font, string text)
        {
            switch (font)
            {
                case PrinterFont.Regular:
                case PrinterFont.Shtrih1:
                    _printingCommands.Enqueue(new PrintStringCommand(text, _defaultFont));
                    break;
                case PrinterFont.DoubleWidth:
                case PrinterFont.Shtrih2:
                    _printingCommands.Enqueue(new PrintStringCommand(text, _bigFont));
                    break;
                case PrinterFont.Bold:
                case PrinterFont.Shtrih4:
                    _printingCommands.Enqueue(new PrintStringCommand(text, _boldFont));
                    break;
                case PrinterFont.Shtrih6:
                    _printingCommands.Enqueue(new PrintStringCommand(text, _italicFont));
                    break;
                default:
                    _printingCommands.Enqueue(new PrintStringCommand(text, _defaultFont));
                    break;
            }
        }

        /// <summary>
        /// Печать пустых строк
        /// </summary>
        /// <param name="count">Количество строчек</param>
        public void PrintEmptyLines(byte count)
        {
            for (int i = 0; i < count; i++)
            {
                _printingCommands.Enqueue(new PrintStringCommand(string.Empty, _defaultFont));
            }
        }

        /// <summary>
        /// Вырезает ножиком чек, coefficient - количество строк для подачи 
        /// </summary>
        /// <param name="coefficient">Количество строк для подачи</param>
        public void PrintAndCut(byte coefficient)
        {
            
        }

        /// <summary>
        /// Завершение печатного права. Приводим печатающее устройство в соответствующее состояние
        /// </summary>
        public void PrintRelease(PrintPageSettings printPageSettings)
        {
            if (_isVirtual)
                ThreadPool.QueueUserWorkItem(DelayedPrintJob);
            else
                _document.Print();
        }

        public void FormFeed(PrintPageSettings printPageSettings)
        {
            PrintRelease(printPageSettings);
        }

        /// <summary>
        /// Возвращает длину строки печати.
        /// </summary>
        /// <returns>Длина линии в точках печатающего устройства.</returns>
        public int PrinterCount()
        {
            return _printerWidth;
        }

        /// <summary>
        /// Устанавливает в память принтера логотип в свободную ячейку или заменяет ячейку
        /// </summary>
        /// <param name="number">Начальный индекс в интервале от 1 до 1199</param>
        /// <param name="binaryLogo">Бинарный логотип</param>
        public void LogoPrepareImageBuffer(short number, byte[] binaryLogo)
        {
            _images[number - 1] = binaryLogo;
        }

        /// <summary>
        /// Устанавливает в память принтера логотип в свободную ячейку или заменяет ячейку
        /// </summary>
        /// <param name="number">Начальный индекс в интервале от 1 до 1199</param>
        /// <param name="height">Высота скачиваемого логотипа</param>
        public void LogoInvoke(short number, short height)
        {
            byte[][] localLogo = new byte[height][];

            for (int i = (number - 1); i < height; i++)
            {
                localLogo[i] = new byte[_printerWidth];

                byte[] source = _images[i];

                if (source != null)
                    Array.Copy(_images[i], localLogo[i], _images[i].Length);

                localLogo[i] = Invert(localLogo[i]);
            }

            _printingCommands.Enqueue(new PrintLogoCommand(number, height, localLogo, _resolution, _printerWidth));
        }

        private byte[] Invert(byte[] image)
        {
            byte[] result = new byte[image.Length];

            for (int i = 0; i < image.Length; i++)
            {
                result[i] = (byte)(byte.MaxValue - image[i]);
            }

            return result;
        }

        public bool IsSupportGraphicalObjects
        {
            get { return true; }
        }

        /// <summary>
        /// Выводит на печать коды.
        /// </summary>
        /// <param name="image">Изображение с кодом.</param>
        public void PrintBarcode(Bitmap image)
        {
            image.SetResolution(_resolution.X, _resolution.Y);
            _printingCommands.Enqueue(new PrintImageCommand(image, _resolution));
        }

        /// <summary>
        /// Печать кода штрихкода
        /// </summary>
        /// <param name="barcode">Череда байт</param>
        public void PrintBarcode(byte[] barcode)
        {
            string text = Global.EncodeBinaryBarcode(barcode);

            int barcodeWidth = Math.Min(PrinterCount(), 300);

            var wrt = new ZXing.BarcodeWriter
            {
                Format = ZXing.BarcodeFormat.EAN_13,
                Options = new ZXing.Common.EncodingOptions
                {
                    GS1Format = false,
                    Width = barcodeWidth,
                    Height = (int)(barcodeWidth * 0.3)
                }
            };

            Bitmap image = wrt.Write(text);

            PrintBarcode(image.ResizeImage(new Size(PrinterCount(), image.Height)));
        }

        public void DisplayFlashed()
        {
        }

        /// <summary>
        /// Возвращает количество имеющихся а принтере логотипов.
        /// </summary>
        public byte LogoCount()
        {
            return 0;
        }

        /// <summary>
        /// Освобождение памяти, менеджером ресурсов
        /// </summary>
        public void Dispose()
        {
            if (_document == null)
                return;

            _document.Dispose();
            _document = null;
        }

        /// <summary>
        /// Опросник принтера
        /// </summary>
        private PrinterStatus GetState()
        {
            try
            {
                return PrinterGetState();
            }
            catch (Exception oException)
            {
                Trace.Error(Resources.CardPrinterStateError);
                Trace.Error(oException);
            }

            return null;
        }

        /// <summary>
        /// Опросник принтера
        /// </summary>
        protected PrinterStatus PrinterGetState()
        {
            return new PrinterStatus
            {
                IsBillRetractWasteBinOverfull = false,
                IsBillTakenInFront = false,
                IsPrintHeadUnapliedPower = false,
                IsPrintHeadOverheated = false,
                IsPrintHeadRibbonOut = false,
                IsLeverReleased = true,
                IsLockerOpened = false,
                IsPaperOutOnPresenter = false,
                IsPaperBeforeHead = false
            };
        }

        /// <summary>
        /// Обработчик печати
        /// </summary>
        private void IntPrint(object sender, PrintPageEventArgs e)
        {
            try
            {
                if (_printingCommands.Count == 0)
                    return;

                Graphics graphics = e.Graphics;
                graphics.PageUnit = GraphicsUnit.Point;

                bool isLandscape = e.PageSettings.Landscape;
                RectangleF rectangleF = isLandscape ? e.PageSettings.PrintableArea : e.PageSettings.PrintableArea;
                float maxLength = (float)(Math.Floor(isLandscape ? rectangleF.Width : rectangleF.Height) / 100d * _symbolLength);
                float offset = 0;

                do
                {
                    _printingCommands.Peek().Invoke(e, ref offset, maxLength);

                    if (e.HasMorePages)
                        return;

                    _printingCommands.Dequeue();
                }
                while (_printingCommands.Count > 0);
            }
            catch (Exception oException)
            {
                _printingCommands.Clear();
                throw new DeviceException(oException.ToString());
            }
        }

        public bool IsFormFeeding()
        {
            return false;
        }

        private void DelayedPrintJob(object state)
        {
            _document.Print();
        }

        /// <summary>
        /// QR печать не поддерживается.
        /// </summary>
        public void PrintQR(string qr, QRSizeEnum qrSize)
        {
            throw new InvalidOperationException(Resources.DeviceNotSupportImageQR);
        }
    }
}
