using System;
using System.Drawing;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Принтер устройства (мобильный принтер на последовательном порту)</summary>
    internal interface IPrinter
    {
    }

    /// <summary>Устройство, которое открывают перед работой</summary>
    internal interface IDevice
    {
        void Open();
    }

    /// <summary>Отрезка бумаги: полная или частичная</summary>
    internal enum PaperCutMode
    {
        Full,
        Partial
    }

    /// <summary>Отрезки ESC/POS (GS V m) под именами мобильного принтера</summary>
    internal static class CutCommand
    {
        public const EscPosCutMode FullCut = EscPosCutMode.full;
        public const EscPosCutMode PartialCut = EscPosCutMode.partial;
        public const EscPosCutMode FullCutWithFeed = EscPosCutMode.feedFull;
        public const EscPosCutMode PartialCutWithFeed = EscPosCutMode.feedPartial;
    }

    /// <summary>Ширина символа (GS !) под именами мобильного принтера</summary>
    internal static class CharacterSize
    {
        public const EscPosCharacterWidth Normal = EscPosCharacterWidth.normal;
        public const EscPosCharacterWidth DoubleWidth = EscPosCharacterWidth.x2;
    }

    /// <summary>Кодовая таблица мобильного принтера: PC866</summary>
    internal static class CodePage
    {
        public const EscPosCodeTable Default = EscPosCodeTable.vnebhx;
    }

    /// <summary>Межстрочный интервал: по умолчанию (ESC 2) или вплотную для строк растра в 8 точек (ESC 3 8)</summary>
    internal enum LineSpacing : byte
    {
        Default = 0,
        Compact = 8
    }

    internal static class ImageHelper
    {
        public static Bitmap Resize(Bitmap image, int width, int height)
        {
            return new Bitmap(image, Math.Max(1, width), Math.Max(1, height));
        }
    }

    /// <summary>
    /// Команды ESC/POS мобильного принтера (<see cref="MobilePrinter"/>) на его последовательном порту:
    /// команды <see cref="EscPosCommandSet"/> под теми именами, которыми их зовёт принтер, и его состояние по DLE EOT 1…4.
    /// </summary>
    internal class MobilePrinterProtocol : EscPosCommandSet
    {
        private readonly SerialDevice device;

        public MobilePrinterProtocol(SerialDevice device)
            : base(device)
        {
            this.device = device;
        }

        public void Reset()
        {
            Initialize();
        }

        /// <summary>Очистка буферов принтера (DLE DC4 8)</summary>
        public void ClearBuffer()
        {
            WriteRaw(new byte[] { 0x10, 0x14, 8, 1, 3, 20, 1, 6, 2, 8 });
        }

        /// <summary>Кодовая таблица (ESC t) и кодировка текста</summary>
        public void SelectCodePage(EscPosCodeTable table)
        {
            SelectCodeTable(table);
            SetCodePage(table);
        }

        public void SetNormalMode()
        {
            SelectPrintMode((byte)PrintModes.None);
        }

        public void SetDoubleSizeMode()
        {
            SelectPrintMode((byte)(PrintModes.DoubleHeight | PrintModes.DoubleWidth));
        }

        /// <summary>Режим печати (ESC !) и размер символа (GS !)</summary>
        public void SetPrintMode(byte printMode, byte characterSize)
        {
            SelectPrintMode(printMode);
            WriteRaw(new byte[] { 0x1D, 0x21, characterSize });
        }

        public void SetCharacterStyle(EscPosCharacterWidth width, CharacterFont font)
        {
            SetCharacterSize(width, EscPosCharacterHeight.normal);
            SelectFont(font);
        }

        public void SetLineSpacing(LineSpacing spacing)
        {
            if (spacing == LineSpacing.Default)
                SetDefaultLineSpacing();
            else
                SetLineSpacing((byte)spacing);
        }

        /// <summary>Выравнивание (ESC a n: 0 или '0' — влево, 1 или '1' — по центру, 2 или '2' — вправо)</summary>
        public void SetAlignment(byte alignment)
        {
            WriteRaw(new byte[] { 0x1B, 0x61, alignment });
        }

        /// <summary>Строка растра в 8 точек высотой, по байту на столбец (ESC * 0: одинарная плотность)</summary>
        public void WriteImageData(byte[] columns)
        {
            PrintBitImage(BitImageMode.EightDotSingleDensity, columns);
        }

        /// <summary>То же в двойной плотности (ESC * 1)</summary>
        public void WriteImageDataAlternate(byte[] columns)
        {
            PrintBitImage(BitImageMode.EightDotDoubleDensity, columns);
        }

        /// <summary>Ждёт, пока порт отправит записанное</summary>
        public void Flush()
        {
            device.Flush();
        }

        /// <summary>DLE EOT 1: ящик открыт, не в сети</summary>
        public new PrinterStatus GetPrinterStatus()
        {
            var status = base.GetPrinterStatus();
            return status == null ? null : new PrinterStatus { IsDrawerOpen = status.cfvobm, IsOffline = status.cfvobn };
        }

        /// <summary>DLE EOT 2: крышка, кнопка подачи, остановка по концу бумаги, ошибка</summary>
        public new OfflineStatus GetOfflineStatus()
        {
            var status = base.GetOfflineStatus();
            return status == null ? null : new OfflineStatus { IsCoverOpen = status.mwbngg, IsFeedButtonPressed = status.mwbngh, IsPaperEndStop = status.mwbngi, IsErrorOccurred = status.mwbngj };
        }

        /// <summary>DLE EOT 3: ошибка отрезчика, неустранимая, самоустраняемая</summary>
        public new ErrorStatus GetErrorStatus()
        {
            var status = base.GetErrorStatus();
            return status == null ? null : new ErrorStatus { IsCutterError = status.hqgkvs, IsUnrecoverableError = status.hqgkvt, IsAutoRecoverableError = status.hqgkvu };
        }

        /// <summary>DLE EOT 4: близкий конец и конец бумаги</summary>
        public PaperStatus GetPaperStatus()
        {
            var status = GetRollPaperStatus();
            return status == null ? null : new PaperStatus { IsPaperNearEnd = status.arynbr, IsPaperEnd = status.arynbs };
        }
    }
}
