using System;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>Принтер кассы, созданный фабрикой драйверов (<see cref="DeviceDriverFactory"/>)</summary>
    internal interface IReceiptPrinter : IDisposable
    {
    }

    /// <summary>Принтер с текстом, подачей, изображениями (драйверы файла и ПРИМ)</summary>
    internal interface IPrinterDevice : IReceiptPrinter
    {
        IFontMetrics GetFontMetrics(PrinterFont font);

        void PrintText(PrinterFont font, string text);

        void FeedLines(byte lines);

        void Cut();
    }

    /// <summary>Принтер, печатающий QR-код своей командой</summary>
    internal interface IQrPrinter
    {
        bool IsQrCodeSupported();

        void PrintQrCode(string data, QRSizeEnum size);
    }

    /// <summary>Принтер ESC/POS, TG2480H, мобильный</summary>
    internal interface IPrinter : IReceiptPrinter, IPrinterStatus
    {
        IFontMetrics GetFontMetrics(PrinterFont font);

        void PrintLine(PrinterFont font, string text);

        void FeedLines(byte lines);

        void FeedAndCut(CutMode mode);

        bool CanPrintQr();

        void PrintQrCode(string text, QRSizeEnum size);
    }

    /// <summary>Состояние принтера</summary>
    internal interface IPrinterStatus
    {
        bool IsReady { get; }
        bool IsBusy { get; }
        bool HasError { get; }
        bool IsConnected { get; }
        bool IsCoverClosed { get; }
        bool HasMechanicalError { get; }
        bool HasCutterError { get; }
        bool IsPaperOut { get; }
        bool HasUnrecoverableError { get; }
        bool IsCoverOpen { get; }
        bool IsOnline { get; }
        bool IsPaperNearEnd { get; }
        bool IsFiscal { get; }
        bool SupportsStatus { get; }
    }

    /// <summary>Размеры шрифта принтера</summary>
    internal interface IFontMetrics : IPrinterFontInfo
    {
        byte CharsPerLine { get; }
    }

    /// <summary>Размеры шрифта: ширина строки в точках, ширина и высота символа</summary>
    internal class FontMetrics : PrinterFontInfo, IFontMetrics
    {
        public FontMetrics(ushort width, float characterWidth, float characterHeight)
            : base(width, characterWidth, characterHeight)
        {
        }

        public byte CharsPerLine
        {
            get { return CharLength; }
        }
    }

    /// <summary>Денежный ящик кассы</summary>
    internal interface ICashDrawer : IPinCashDrawer, IDisposable
    {
        void Initialize();
    }

    /// <summary>Ящик, открываемый по номеру выхода</summary>
    internal interface IDrawer
    {
        void Open(byte pin);
    }

    /// <summary>Фискальный регистратор, подключённый как принтер</summary>
    internal interface IFiscalRegistrar : IDisposable
    {
    }

    /// <summary>Канал к устройству: запись и чтение байтов</summary>
    internal interface IDeviceConnection : IDisposable
    {
        event EventHandler Reconnected;

        bool IsOpen { get; }

        void Write(byte[] data);

        byte[] Read(int count);
    }

    /// <summary>Порт принтера, который фабрика отдаёт принтеру и денежному ящику</summary>
    internal interface IPort : IDeviceConnection
    {
    }
}
