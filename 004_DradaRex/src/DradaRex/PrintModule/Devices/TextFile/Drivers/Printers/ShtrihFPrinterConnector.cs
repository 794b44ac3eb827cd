/*
 * Gives the ShtrihF printer its own command names by forwarding each one to an EscPosCommandSet
 * method over the printer port. The local enums supply byte values that are cast into the base
 * set's enums or bytes. Each status reader copies the base set's status object into a fresh one,
 * and returns null when the base returns null.
 */
using DradaRex.PrintModule.Devices.Drivers;

namespace DradaRex.PrintModule.Devices.TextFile.Drivers.Printers
{
    /// <summary>Принтер ШТРИХ-Ф (ShtrihFPrinterCommonBase, FSPrinterCommonBase)</summary>
    internal interface IShtrihFPrinter : IReceiptPrinter
    {
    }

    /// <summary>Кодовая таблица (ESC t n)</summary>
    internal enum CodePage : byte
    {
        /// <summary>
        /// SelectCodePage sends 46 as the table number.
        /// </summary>
        Windows1251 = 46
    }

    /// <summary>Межстрочный интервал: по умолчанию (ESC 2) или вплотную для растра (ESC 3 24)</summary>
    internal enum LineSpacingMode : byte
    {
        Default = 0,
        /// <summary>
        /// Only Compact is sent as a spacing value (24). Default picks the default-spacing command
        /// instead.
        /// </summary>
        Compact = 24
    }

    /// <summary>Высота символа (GS ! младшая тетрада)</summary>
    internal enum CharacterHeight : byte
    {
        Normal = 0x00,
        /// <summary>
        /// Height sits in the low nibble (0x01) and width in the high nibble (0x10), so the two
        /// values never overlap.
        /// </summary>
        Double = 0x01
    }

    /// <summary>Ширина символа (GS ! старшая тетрада)</summary>
    internal enum CharacterWidth : byte
    {
        Normal = 0x00,
        Double = 0x10
    }

    /// <summary>Команды принтера ШТРИХ-Ф под его именами: команды ESC/POS из EscPosCommandSet над портом принтера</summary>
    internal class ShtrihFPrinterConnector : EscPosCommandSet
    {
        public ShtrihFPrinterConnector(PrinterPortBase printerPort)
            : base(printerPort)
        {
        }

        /// <summary>Кодировка текста таблицы page (Windows-1251)</summary>
        public void SetEncoding(CodePage page)
        {
            // The page argument is not read, so text is always encoded as code page 1251.
            Encoding = System.Text.Encoding.GetEncoding(1251);
        }

        public void SelectCodePage(CodePage page)
        {
            // Sends the table byte together with the current Encoding property. Calling
            // SetEncoding first makes 1251 go along with table 46.
            SelectCodePage((byte)page, Encoding);
        }

        public void SetRightSideSpacing(int spacing)
        {
            // The cast keeps only the low byte, so 256 becomes 0 and 300 becomes 44.
            SetCharacterSpacing((byte)spacing);
        }

        public void SetJustification(int justification) // ESC a n
        {
            // The integer is cast straight to EscPosAlignment with no range check.
            SetAlignment((EscPosAlignment)justification);
        }

        public void SetLineSpacing(LineSpacingMode mode)
        {
            if (mode == LineSpacingMode.Default)
                SetDefaultLineSpacing();
            else
                SetLineSpacing((byte)mode);
        }

        public void SelectDefaultFont() // ESC M 0
        {
            SelectFont(CharacterFont.FontA);
        }

        public void EmphasizeOn()
        {
            SetEmphasized(true);
        }

        public void EmphasizeOff()
        {
            SetEmphasized(false);
        }

        public void SetCharacterSize(CharacterHeight height, CharacterWidth width)
        {
            // The base method takes width first and height second, the reverse of this method's
            // parameters.
            SetCharacterSize((EscPosCharacterWidth)width, (EscPosCharacterHeight)height);
        }

        public void Print(string text)
        {
            Write(text);
        }

        public void NewLine()
        {
            LineFeed();
        }

        public void FullCut()
        {
            Cut(EscPosCutMode.full);
        }

        public void PartialCut()
        {
            Cut(EscPosCutMode.partial);
        }

        public void PrintBitImage8(byte[] data)
        {
            PrintBitImage(EscPosBitImageMode.single8, data);
        }

        public void PrintBitImage24(byte[] data)
        {
            PrintBitImage(EscPosBitImageMode.single24, data);
        }

        public void SendRaw(byte[] data)
        {
            // Writes the bytes straight to the port, with no command-set encoding.
            Port.ruvdxi(data);
        }

        public PrinterStatus ReadPrinterStatus()
        {
            var status = GetPrinterStatus();
            return status == null ? null : new PrinterStatus { IsDrawerOpen = status.cfvobm, IsOffline = status.cfvobn };
        }

        public OfflineStatus ReadOfflineStatus()
        {
            var status = GetOfflineStatus();
            return status == null ? null : new OfflineStatus { IsCoverOpen = status.mwbngg, IsFeedButtonPressed = status.mwbngh, IsPaperEndStop = status.mwbngi, IsErrorOccurred = status.mwbngj };
        }

        public ErrorStatus ReadErrorStatus()
        {
            var status = GetErrorStatus();
            return status == null ? null : new ErrorStatus { IsCutterError = status.hqgkvs, IsUnrecoverableError = status.hqgkvt, IsAutoRecoverableError = status.hqgkvu };
        }

        public PaperStatus ReadPaperStatus()
        {
            var status = GetRollPaperStatus();
            return status == null ? null : new PaperStatus { IsPaperNearEnd = status.arynbr, IsPaperEnd = status.arynbs };
        }
    }
}
