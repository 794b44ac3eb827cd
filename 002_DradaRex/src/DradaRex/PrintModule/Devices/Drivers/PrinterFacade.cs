/*
 * Wraps one receipt printer and turns each document command into the call for its family, trying
 * interfaces in a fixed order. Metrics and plain lines throw NotSupportedException when nothing
 * matches, while QR printing falls back step by step, down to a bitmap sent as graphics rows or
 * the text itself. The facade disposes the printer it wraps.
 */
using System;
using System.Drawing;
using System.Linq;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;
using ZXing;
using ZXing.QrCode;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>
    /// Принтер кассы для печати документа: строки шрифтом по умолчанию, QR-код, отрезка.
    /// Передаёт их драйверу, созданному фабрикой, под именами его семейства (файл, ESC/POS, ФР ШТРИХ).
    /// </summary>
    internal partial class PrinterFacade : IDisposable
    {
        public PrinterFacade(IReceiptPrinter printer)
        {
            Printer = printer;
        }

        public IReceiptPrinter Printer { get; private set; }

        /// <summary>Символов в строке</summary>
        public int CharsPerLine
        {
            // Measured on the Regular font, so it throws NotSupportedException for the same
            // printers GetFontMetrics does.
            get { return GetFontMetrics(PrinterFont.Regular).CharsPerLine; }
        }

        /// <summary>Размеры шрифта на принтере</summary>
        public IFontMetrics GetFontMetrics(PrinterFont font)
        {
            if (Printer is IPrinterDevice device) return device.GetFontMetrics(font);
            if (Printer is IPrinter printer) return printer.GetFontMetrics(font);
            if (Printer is IShtrihReceiptPrinter shtrih) return shtrih.xnpusc(font);
            throw new NotSupportedException();
        }

        public void PrintLine(string text)
        {
            if (Printer is IPrinterDevice device) device.PrintText(PrinterFont.Regular, text);
            else if (Printer is IPrinter printer) printer.PrintLine(PrinterFont.Regular, text);
            else if (Printer is IShtrihReceiptPrinter shtrih) shtrih.xnpusd(PrinterFont.Regular, text);
            else if (Printer is TextPrinter windows) windows.PrintText(PrinterFont.Regular, text);
            else throw new NotSupportedException();
        }

        /// <summary>QR-код командой принтера, а где её нет — изображением в строках графики</summary>
        public void PrintQrCode(string text, QRSizeEnum size)
        {
            // First match wins: a native QR command if the printer reports support, otherwise
            // Shtrih graphics rows, then a ZXing bitmap of side 60 + 40 × (int)size (140 dots for
            // 2) for image printers with non-empty text, and as a last resort the text as a plain
            // line.
            if (Printer is IQrPrinter qr && qr.IsQrCodeSupported()) qr.PrintQrCode(text, size);
            else if (Printer is IPrinter printer && printer.CanPrintQr()) printer.PrintQrCode(text, size);
            else if (Printer is IShtrihReceiptPrinter shtrih && shtrih.xnpusp()) shtrih.xnpusq(text, size);
            else if (Printer is IShtrihReceiptPrinter graphics) PrintGraphics(graphics, text, size);
            else if (Printer is IImagePrinter image && !string.IsNullOrEmpty(text)) image.PrintBarcode(QrImage(text, 60 + 40 * (int)size));
            else PrintLine(text);
        }

        public void Cut()
        {
            if (Printer is IPrinterDevice device) device.Cut();
            else if (Printer is IPrinter printer) printer.FeedAndCut(CutMode.Full);
            else if (Printer is IShtrihReceiptPrinter shtrih) shtrih.xnpush(ReceiptPrinterCutType.olrbbk);
            else if (Printer is TextPrinter windows) windows.PrintRelease(new PrintPageSettings());
        }

        /// <summary>Изображение QR-кода в строки графики ФР (по 1 байту на 8 точек) и их печать; пустой текст не печатается, как командой принтера</summary>
        private static void PrintGraphics(IShtrihReceiptPrinter printer, string text, QRSizeEnum size)
        {
            if (string.IsNullOrEmpty(text))
                return;
            // Width is capped at 320 dots (40 bytes per row), so a printer reporting 576 still
            // gets 320.
            int width = Math.Min(printer.xnpusi(), 8 * 40);
            // Side is the smaller of width and 60 + 40 × (int)size: with width 320 and (int)size 3
            // it is 180.
            using (Bitmap bitmap = QrImage(text, Math.Min(width, 60 + 40 * (int)size)))
            {
                // Centres the code: width 320 and a 180-dot bitmap give an offset of 70 dots.
                int offset = (width - bitmap.Width) / 2;
                for (int y = 0; y < bitmap.Height; y++)
                {
                    // Each row spans the full printable width, e.g. 40 bytes for 320 dots, with
                    // zero bits left blank.
                    var line = new byte[width / 8];
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                        {
                            int column = offset + x;
                            // The low bit is the leftmost dot: column 75 sets bit 3 of byte 9.
                            line[column / 8] |= (byte)(1 << (column % 8));
                        }
                    }
                    // Rows are loaded one by one under numbers starting at 1, then printed
                    // together below.
                    printer.xnpusj((short)(y + 1), line);
                }
                printer.xnpusk(1, (short)bitmap.Height);
            }
        }

        /// <summary>QR-код изображением side×side точек</summary>
        private static Bitmap QrImage(string text, int side)
        {
            var writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = new QrCodeEncodingOptions { Width = side, Height = side, Margin = 0 } };
            return writer.Write(text);
        }

        public void Dispose()
        {
            // Disposing the facade disposes the wrapped printer as well.
            Printer.Dispose();
        }
    }

    /// <summary>Подготовка принтера кассы перед печатью</summary>
    internal static class ReceiptPrinterExtensions
    {
        /// <summary>Сброс принтера в начальное состояние</summary>
        public static void Initialize(this IReceiptPrinter printer)
        {
            // Only Shtrih-style printers get xnpusb; for every other printer this does nothing.
            if (printer is IShtrihReceiptPrinter shtrih) shtrih.xnpusb();
        }

        /// <summary>Подготовка принтера ФР новых моделей: то же, что сброс</summary>
        public static void Prepare(this IReceiptPrinter printer)
        {
            printer.Initialize();
        }
    }
}
