/*
 * Extension methods turn print commands into calls on whichever printer family PrinterFacade
 * wraps, testing its interfaces in a fixed order and using the first match. Images are first
 * packed into rows of bytes, eight dots per byte with the leftmost dot in the low bit, then loaded
 * row by row and printed as one block. A printer type with no matching branch gets nothing and
 * raises no error.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.Specific;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>
    /// Печать команд ФР на принтере кассы: строка шрифтом, жирная строка, строки графики (по 1 биту на точку, младший бит — левая точка; файлу и ESC/POS — старший), протяжка, отрезка.
    /// </summary>
    internal static class PrinterFacadePrintExtensions
    {
        /// <summary>
        /// If the printer implements several interfaces, IPrinterDevice wins, then IPrinter, then
        /// the Shtrih interface, then TextPrinter.
        /// </summary>
        public static void PrintLine(this PrinterFacade facade, PrinterFont font, string text)
        {
            var printer = facade.Printer;
            if (printer is IPrinterDevice device) device.PrintText(font, text);
            else if (printer is IPrinter line) line.PrintLine(font, text);
            else if (printer is IShtrihReceiptPrinter shtrih) shtrih.xnpusd(font, text);
            else if (printer is TextPrinter windows) windows.PrintText(font, text);
        }

        public static void PrintBoldLine(this PrinterFacade facade, string text)
        {
            // A file printer gets explicit bold on and off around the text, so bold is switched
            // off again once the line is printed.
            if (facade.Printer is FilePrinter file)
            {
                file.SetBold(SwitchState.On);
                file.PrintText(PrinterFont.Bold, text);
                file.SetBold(SwitchState.Off);
            }
            else facade.PrintLine(PrinterFont.Bold, text);
        }

        /// <summary>Изображение строками графики: точка темнее середины печатается</summary>
        public static void PrintImage(this PrinterFacade facade, Bitmap image)
        {
            var lines = new List<byte[]>();
            for (int y = 0; y < image.Height; y++)
            {
                // Rounded up to whole bytes: a 10-dot width needs 2 bytes, and dot 9 lands in byte
                // 1, bit 1.
                var line = new byte[(image.Width + 7) / 8];
                for (int x = 0; x < image.Width; x++)
                    if (image.GetPixel(x, y).GetBrightness() < 0.5f)
                        line[x / 8] |= (byte)(1 << (x % 8));
                lines.Add(line);
            }
            facade.PrintImage(lines);
        }

        /// <summary>Строки графики: загрузка в принтер и печать</summary>
        public static void PrintImage(this PrinterFacade facade, IList<byte[]> lines)
        {
            // Empty input returns before any printer call, so nothing is loaded or printed.
            if (lines.Count == 0)
                return;
            var printer = facade.Printer;
            for (short i = 0; i < lines.Count; i++)
            {
                // Each byte's bits are reversed for the file and ESC/POS branches, which take the
                // leftmost dot in the high bit; the Shtrih branch gets the unreversed row. Rows
                // are numbered from 1.
                var line = lines[i].Select(ByteHelper.ReverseBits).ToArray();
                if (printer is FilePrinter file) file.SetImageLine((short)(i + 1), line);
                else if (printer is EscPosThermalPrinter escPos) escPos.SetImageLine((short)(i + 1), line);
                else if (printer is IShtrihReceiptPrinter shtrih) shtrih.xnpusj((short)(i + 1), lines[i]);
            }
            // Prints the loaded rows 1 to Count in one command.
            if (printer is FilePrinter filePrinter) filePrinter.PrintImageLines(1, (short)lines.Count);
            else if (printer is EscPosThermalPrinter escPosPrinter) escPosPrinter.PrintImageLines(1, (short)lines.Count);
            else if (printer is IShtrihReceiptPrinter shtrihPrinter) shtrihPrinter.xnpusk(1, (short)lines.Count);
            else if (printer is IImagePrinter image)
            {
                // The bitmap is as wide as the longest row in dots, e.g. rows of 3 and 5 bytes
                // give 40 dots; columns past a shorter row are not set.
                using (var bitmap = new Bitmap(lines.Max(line => line.Length) * 8, lines.Count))
                {
                    for (int y = 0; y < lines.Count; y++)
                        for (int x = 0; x < lines[y].Length * 8; x++)
                            bitmap.SetPixel(x, y, (lines[y][x / 8] & (1 << (x % 8))) != 0 ? Color.Black : Color.White);
                    image.PrintBarcode(bitmap);
                }
            }
        }

        /// <summary>
        /// TextPrinter has no feed branch, so feeding it does nothing.
        /// </summary>
        public static void Feed(this PrinterFacade facade, byte lines)
        {
            var printer = facade.Printer;
            if (printer is IPrinterDevice device) device.FeedLines(lines);
            else if (printer is IPrinter line) line.FeedLines(lines);
            else if (printer is IShtrihReceiptPrinter shtrih) shtrih.xnpuse(lines);
        }

        public static void Cut(this PrinterFacade facade, CutMode mode)
        {
            var printer = facade.Printer;
            if (printer is IPrinterDevice device) device.Cut();
            else if (printer is IPrinter line) line.FeedAndCut(mode);
            else if (printer is IShtrihReceiptPrinter shtrih) shtrih.xnpush(mode == CutMode.Partial ? ReceiptPrinterCutType.olrbbl : ReceiptPrinterCutType.olrbbk);
            else if (printer is TextPrinter windows) windows.PrintRelease(new PrintPageSettings());
        }
    }
}
