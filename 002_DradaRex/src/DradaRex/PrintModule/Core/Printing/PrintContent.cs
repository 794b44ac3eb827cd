/*
 * Routes document output to a receipt printer interface and, through CashboxReceiptPrinter, on to
 * the cashbox's own printer facade. PrintContent wraps one IShtrihReceiptPrinter and turns lines,
 * feeds, cuts, images, QR codes and raw commands into its calls. ContentExtensions measure line
 * width from the printer's font metrics and print built, wrapped or wide lines. TextCapturePrinter
 * exposes the text and font record gathered by its base class. CashboxReceiptPrinter asks its
 * factory for a facade on every call and skips the work when there is none; it keeps raster lines
 * between storing and printing them, and sends drawer openings to a delegate.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradaRex.PrintModule.Core.Threading;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;
using ZXing.QrCode.Internal;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Содержимое печати: строки, протяжка, отрезка, графика и QR-коды на принтере ФР (<see cref="IShtrihReceiptPrinter"/>),
    /// будь то принтер кассы или принтер, собирающий текст (<see cref="TextCapturePrinter"/>).
    /// </summary>
    internal class PrintContent
    {
        /// <summary>Строк от печатающей головки до ножа</summary>
        private const int LinesToCutter = 4;

        public PrintContent(IShtrihReceiptPrinter printer)
        {
            Printer = printer;
        }

        public IShtrihReceiptPrinter Printer { get; private set; }

        /// <summary>Шапка следующего чека уже напечатана до отрезки</summary>
        public bool HeaderPrinted { get; set; }

        public void Initialize()
        {
            Printer.xnpusb();
        }

        public int GetLinesToCutter()
        {
            return LinesToCutter;
        }

        public void PrintLine(PrinterFont font, string text)
        {
            Printer.xnpusd(font, text);
        }

        public void FeedLines(int lines)
        {
            // Zero or negative counts are skipped. The byte cast keeps only the low byte, so 300
            // lines becomes 44.
            if (lines > 0)
                Printer.xnpuse((byte)lines);
        }

        public void Cut(CutMode mode)
        {
            // CutMode.Partial maps to olrbbl and any other mode to olrbbk; CashboxReceiptPrinter
            // maps them back the same way.
            Printer.xnpusg(mode == CutMode.Partial ? ReceiptPrinterCutType.olrbbl : ReceiptPrinterCutType.olrbbk);
        }

        public void FeedAndCut(CutMode mode = CutMode.Full)
        {
            // Unlike Cut, this goes through xnpush. In CashboxReceiptPrinter both calls end in the
            // same cut, with no extra feed.
            Printer.xnpush(mode == CutMode.Partial ? ReceiptPrinterCutType.olrbbl : ReceiptPrinterCutType.olrbbk);
        }

        public void OpenDrawer(byte pin, byte pulse)
        {
            // Only printers that also implement IPinCashDrawer open a drawer; for any other
            // printer the call does nothing.
            var drawer = Printer as IPinCashDrawer;
            if (drawer != null)
                drawer.wftrst(pin);
        }

        public void PlaySound(short frequency, short duration)
        {
            Console.Beep();
        }

        public void PrintImage(Bitmap image)
        {
            Printer.xnpusl(image);
        }

        /// <summary>Штрихкод: его текст строкой, где принтер не печатает штрихкодов</summary>
        public void PrintBarcode(byte type, string text)
        {
            Printer.xnpusd(PrinterFont.Regular, text);
        }

        public void PrintQrCode(string text, QRSizeEnum size, ErrorCorrectionLevel level)
        {
            Printer.xnpusq(text, size);
        }

        /// <summary>Команда принтеру: код и данные</summary>
        public void SendCommand(byte code, byte[] data)
        {
            // The command code is sent as the first byte, followed by the data; null data sends
            // the code alone.
            Printer.xnpusm(new[] { code }.Concat(data ?? new byte[0]).ToArray());
        }
    }

    /// <summary>Строки содержимого печати шириной в строку шрифта</summary>
    internal static class ContentExtensions
    {
        public static int GetLineWidth(PrintContent content, PrinterFont font = PrinterFont.Regular)
        {
            // The width in characters comes from the printer's metrics for the font, so aligned
            // and wrapped lines follow the connected printer.
            return content.Printer.xnpusc(font).CharsPerLine;
        }

        public static void PrintLine(PrintContent content, Action<LineBuilder> line, bool wrap = false)
        {
            var builder = new LineBuilder();
            line(builder);
            // The line is always built and printed at the regular font's width.
            content.PrintLine(PrinterFont.Regular, builder.Build(GetLineWidth(content)));
        }

        public static void PrintText(PrintContent content, string text, bool wrap)
        {
            var width = GetLineWidth(content);
            // Without wrapping, the text goes out as one line; null text prints as an empty line
            // in either case.
            var lines = wrap ? TextHelper.SplitLines(TextHelper.Wrap(text ?? string.Empty, width, "\n")) : new[] { text ?? string.Empty };
            foreach (var line in lines)
                content.PrintLine(PrinterFont.Regular, line);
        }

        public static void PrintWideText(PrintContent content, string text)
        {
            content.PrintLine(PrinterFont.DoubleWidth, text);
        }
    }

    /// <summary>Принтер, собирающий напечатанный текст и шрифты строк (<see cref="TextCapturePrinterBase"/>)</summary>
    internal class TextCapturePrinter : TextCapturePrinterBase
    {
        public TextCapturePrinter(IShtrihReceiptPrinter printer) : base(printer)
        {
        }

        public System.Text.StringBuilder Text
        {
            get { return PrintedText; }
        }

        public System.Text.StringBuilder Commands
        {
            get { return PrintedTextWithFonts; }
        }

        public void Clear()
        {
            pjpydl();
        }
    }

    /// <summary>
    /// Принтер кассы как принтер ФР: строки, протяжка, отрезка, графика и QR-код уходят на принтер, созданный фабрикой
    /// драйверов (<see cref="PrinterFacade"/>), денежный ящик — ящик кассы; у кассы без принтера печатать нечего.
    /// </summary>
    internal class CashboxReceiptPrinter : IShtrihReceiptPrinter, IPinCashDrawer
    {
        /// <summary>
        /// The facade is fetched on each call rather than kept, so every action uses whatever the
        /// factory returns at that moment, or nothing.
        /// </summary>
        private readonly Func<PrinterFacade> printer;
        private readonly Action<byte> drawer;
        private readonly List<byte[]> raster = new List<byte[]>();

        public CashboxReceiptPrinter(Func<PrinterFacade> printer, Action<byte> drawer)
        {
            this.printer = printer;
            this.drawer = drawer;
        }

        private void Run(Action<PrinterFacade> print)
        {
            var facade = printer();
            // A null facade means the cashbox has no printer, and the action is skipped without
            // error.
            if (facade != null)
                print(facade);
        }

        public void xnpusb()
        {
            Run(facade => facade.Printer.Initialize());
        }

        public IShtrihFontMetrics xnpusc(PrinterFont font)
        {
            var facade = printer();
            // With no facade, or no metrics from it, a fixed default metrics object is returned,
            // so width queries never get null.
            var metrics = facade == null ? null : facade.GetFontMetrics(font);
            // FontMetrics хранит ширину символа как VerticalSize, высоту — как CharWidth
            return metrics == null ? new ShtrihFontMetrics(432, 12, 24) : metrics as IShtrihFontMetrics ?? new ShtrihFontMetrics(metrics.HorizontalSize, metrics.VerticalSize, metrics.CharWidth);
        }

        public void xnpusd(PrinterFont font, string text)
        {
            Run(facade => facade.PrintLine(font, text));
        }

        public void xnpuse(byte lines)
        {
            Run(facade => facade.Feed(lines));
        }

        public void xnpusf(byte rowCount)
        {
            xnpuse(rowCount);
        }

        public void xnpusg(ReceiptPrinterCutType cutType)
        {
            Run(facade => facade.Cut(cutType == ReceiptPrinterCutType.olrbbl ? CutMode.Partial : CutMode.Full));
        }

        public void xnpush(ReceiptPrinterCutType cutType)
        {
            xnpusg(cutType);
        }

        public int xnpusi()
        {
            // Returns the regular font's HorizontalSize from the same metrics as xnpusc, including
            // its default.
            return xnpusc(PrinterFont.Regular).HorizontalSize;
        }

        public void xnpusj(short line, byte[] data)
        {
            while (raster.Count < line)
                raster.Add(new byte[data.Length]);
            raster[line - 1] = data;
        }

        public void xnpusk(short firstLine, short lastLine)
        {
            // Selects the stored lines firstLine through lastLine inclusive; for example, 2 to 4
            // skips one line and takes three. The buffer is kept, so later calls can print the
            // same lines again.
            var lines = raster.Skip(firstLine - 1).Take(lastLine - firstLine + 1).ToList();
            Run(facade => facade.PrintImage(lines));
        }

        public bool xwwybd
        {
            get { return false; }
        }

        /// <summary>Изображение строками графики (<see cref="PrinterFacadePrintExtensions.PrintImage(PrinterFacade, Bitmap)"/>)</summary>
        public void xnpusl(Bitmap image)
        {
            Run(facade => facade.PrintImage(image));
        }

        /// <summary>Команды принтеру напрямую драйвер кассы не принимает</summary>
        public void xnpusm(byte[] data)
        {
        }

        public void xnpusn()
        {
        }

        public byte xnpuso()
        {
            return 0;
        }

        public bool xnpusp()
        {
            return true;
        }

        public void xnpusq(string text, QRSizeEnum size)
        {
            Run(facade => facade.PrintQrCode(text, size));
        }

        public void wftrst(byte pin)
        {
            // The pin goes straight to the delegate, whether or not a printer facade exists.
            drawer(pin);
        }

        public void Dispose()
        {
        }
    }
}
