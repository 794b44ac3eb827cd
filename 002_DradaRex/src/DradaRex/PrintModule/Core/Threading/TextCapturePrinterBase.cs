/*
 * Stands in for a receipt printer and records text instead of printing it: every text command goes
 * through AppendLines into two buffers, one holding each captured line and one holding a font name
 * for each of those lines. Status flags, font metrics and xnpusi are read from the wrapped
 * printer, so it must be set before they are used. Graphics, cuts, QR and the remaining commands
 * do nothing, and the capability queries answer 0 or false. pjpydl and Dispose only clear both
 * buffers and leave the wrapped printer as it is.
 */
using System;
using System.Drawing;
using System.Text;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Core.Threading
{
    internal class TextCapturePrinterBase : IShtrihReceiptPrinter, IDisposable, IShtrihPrinterState
    {
        /// <summary>
        /// Wrapped printer; the xwwy* flags cast it to IShtrihPrinterState, so a printer without
        /// that interface makes them throw InvalidCastException.
        /// </summary>
        private IShtrihReceiptPrinter underlyingPrinter;
        private readonly StringBuilder printedText; //Обычный текст
        /// <summary>
        /// AppendLines adds exactly one line here for each line it adds to printedText.
        /// </summary>
        private readonly StringBuilder printedTextWithFonts; //Текст с информацией о шрифтах и подобранный под шрифты

        public TextCapturePrinterBase(IShtrihReceiptPrinter eapParentPrinter)
        {
            UnderlyingPrinter = eapParentPrinter;
            printedText = new StringBuilder(1024);
            printedTextWithFonts = new StringBuilder(1024);
        }

        public void xnpusb()
        {
        }

        protected IShtrihReceiptPrinter UnderlyingPrinter
        {
            get { return underlyingPrinter; }
            set { underlyingPrinter = value; }
        }

        /// <summary>
        /// Returns the live builder, so callers see later captures and clears rather than a
        /// snapshot.
        /// </summary>
        public StringBuilder PrintedText
        {
            get { return printedText; }
        }

        public StringBuilder PrintedTextWithFonts
        {
            get { return printedTextWithFonts; }
        }

        public bool xwwyap
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyap; }
        }

        public bool xwwyar
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyar; }
        }

        public bool xwwyaq
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyaq; }
        }

        public bool xwwyas
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyas; }
        }

        public bool xwwyat
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyat; }
        }

        public bool xwwyau
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyau; }
        }

        public bool xwwyav
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyav; }
        }

        public bool xwwyaw
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyaw; }
        }

        public bool xwwyax
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyax; }
        }

        public bool xwwyay
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyay; }
        }

        public bool xwwyaz
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyaz; }
        }

        public bool xwwyba
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwyba; }
        }

        public bool xwwybb
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwybb; }
        }

        public bool xwwybc
        {
            get { return ((IShtrihPrinterState)UnderlyingPrinter).xwwybc; }
        }

        public IShtrihFontMetrics xnpusc(PrinterFont font)
        {
            return UnderlyingPrinter.xnpusc(font);
        }

        /// <summary>
        /// Captures text instead of printing it; the font only decides the name written to
        /// PrintedTextWithFonts.
        /// </summary>
        public void xnpusd(PrinterFont font, string str)
        {
            AppendLines(font, str);
        }

        public void xnpuse(byte lines)
        {
            // Feeding is recorded in the capture: each of the lines iterations passes the same
            // dyfmpc.keptlt value in the Normal font, so lines = 3 adds at least three captured
            // lines and lines = 0 adds none.
            int counter = 0;
            while (counter < lines)
            {
                PrinterFont font = PrinterFont.Normal;
                string str = dyfmpc.keptlt("", 59762);

                AppendLines(font, str);
                counter++;
            }
        }

        public void xnpusf(byte lines)
        {
        }

        public void xnpusg(ReceiptPrinterCutType type)
        {
        }

        public void xnpush(ReceiptPrinterCutType type)
        {
        }

        public int xnpusi()
        {
            return UnderlyingPrinter.xnpusi();
        }

        public void xnpusj(short width, byte[] widthBytes)
        {
        }

        public void xnpusk(short imageWidth, short lineHeight)
        {
        }

        public void xnpusl(Bitmap bitmap)
        {
        }

        public void xnpusm(byte[] graphicString)
        {
        }

        public void xnpusn()
        {
        }

        public byte xnpuso()
        {
            return 0;
        }

        public bool xwwybd
        {
            get { return false; }
        }

        public bool xnpusp()
        {
            return false;
        }

        public void xnpusq(string str, QRSizeEnum size)
        {
        }

        public void Dispose()
        {
            PrintedText.Clear();
            PrintedTextWithFonts.Clear();
        }

        public void pjpydl()
        {
            PrintedText.Clear();
            PrintedTextWithFonts.Clear();
        }

        protected void AppendLines(PrinterFont font, string str)
        {
            // Null characters become spaces before splitting on Environment.NewLine with empty
            // pieces kept (StringSplitOptions.None), so "a\r\n\r\nb" yields "a", "" and "b", three
            // captured lines; a null str throws at Replace.
            var strings = TextSplitHelper.SplitBySeparator(str.Replace('\0', ' '), Environment.NewLine, StringSplitOptions.None);

            for (int i = 0; i < strings.Length; i++)
            {
                var s = strings[i];
                // For each piece the font name goes to PrintedTextWithFonts and the piece itself
                // to PrintedText, which keeps their line counts equal.
                PrintedTextWithFonts.AppendLine(PrinterFontFormatter.GetFontName(font));
                PrintedText.AppendLine(s);
            }
        }
    }
}
