using System.Drawing;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// Принтер, которым печатает PrinterHandlerHelper: его возможности, строки шрифтом, отрезка, буферы устройств, изображения и QR-код.
    /// Ни один файл не создаёт ни PrinterHandlerHelper, ни такой принтер: здесь — только то, что тот вызывает.
    /// </summary>
    public interface IPrinterBasic
    {
        bool CanPrintBarCode { get; }

        bool Can2Width { get; }

        bool CanBold { get; }

        bool CanUseFonts2to7 { get; }

        bool CanBeep { get; }

        bool CanCut { get; }

        bool CanCashDrawer { get; }

        bool CanDirectIo { get; }

        bool CanCapYellow { get; }

        bool CanCapPrinterDataTransfer { get; }

        bool HasLastPaper { get; }

        bool IsReciPaperHandlable { get; }

        bool IsInFeedView { get; }

        bool IsHeadUplifted { get; }

        bool CanCapPaletteGraphics { get; }

        bool UseDirectQrCode { get; }

        void Print();

        IPrinterFontInfo GetFontInfo(PrinterFont font);

        void WriteLine(PrinterFont font, string text);

        void RotationPrint(byte onOff);

        void Underline(byte underline);

        void CutPaper(CutType type);

        void FeedAndCutPaper(CutType type);

        int GetValueHorizontalSize();

        byte GetValueVerticalSize();

        void SendDeviceBuffer(short deviceIndex, byte[] buffer);

        void SetMotorDuration(short motorIndex, short duration);

        void DirectIo(byte[] data);

        void ResetParam();

        void LoadImageToBank(Bitmap image);

        void LoadQRCode(string message, QRSizeEnum size);
    }

    /// <summary>Принтер Star, у которого PrinterHandlerHelper зовёт сигнал и буферы устройств одной командой</summary>
    internal abstract class PrinterStarSoap
    {
        public abstract void BeepToBct();

        public abstract void SendDeviceBuffers(short count, byte[] buffer);
    }
}
