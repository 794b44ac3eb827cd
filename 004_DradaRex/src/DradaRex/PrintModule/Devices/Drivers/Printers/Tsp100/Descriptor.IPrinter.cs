/*
 * Adapts the presenter printer's Descriptor class to IImagePrinter by forwarding each call to its
 * own printing and status members. QR codes and barcodes arrive as bitmaps and print as plain
 * images. The status flags come from the descriptor's own status readings.
 */
using System.Drawing;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.Tsp100
{
    /// <summary>Принтер с презентером как принтер кассы (<see cref="PrinterFacade"/>): строки, QR-код изображением, отрезка, состояние</summary>
    partial class Descriptor : IImagePrinter
    {
        public void PrintBarcode(Bitmap image)
        {
            PrintImage(image);
        }

        public void PrintLine(PrinterFont font, string text)
        {
            PrintString(font, text);
        }

        /// <summary>
        /// Four blank lines are fed before the cut. Partial maps to a partial cut and every other
        /// mode to a full one.
        /// </summary>
        public void FeedAndCut(CutMode mode)
        {
            FeedLines(4);
            FinishReceipt(mode == CutMode.Partial ? CutType.Partial : CutType.Full);
        }

        public bool CanPrintQr()
        {
            return SupportsQrCode();
        }

        public bool IsConnected
        {
            get { return IsStatusAvailable; }
        }

        public bool HasMechanicalError
        {
            get { return IsPaperJammed; }
        }

        /// <summary>
        /// Reported online only when status is readable and the cover is closed.
        /// </summary>
        public bool IsOnline
        {
            get { return IsStatusAvailable && IsCoverClosed; }
        }

        public bool IsFiscal
        {
            get { return false; }
        }

        public bool SupportsStatus
        {
            get { return true; }
        }
    }
}
