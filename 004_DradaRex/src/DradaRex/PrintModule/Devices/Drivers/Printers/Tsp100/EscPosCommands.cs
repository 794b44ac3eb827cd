/*
 * Builds ESC/POS command byte sequences for a printer port and writes each one at once, one
 * Port.Write per call. The caller therefore controls the order, and the printer applies settings
 * in the order they are sent. Text goes out through a chosen System.Text.Encoding, code page 437
 * by default, and raster data goes out in ESC * bands. Small helper classes decode status bytes by
 * bit mask and map character tables to code page encodings. Disposing the commands object disposes
 * its port.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.Tsp100
{
    /// <summary>
    /// Команды ESC/POS принтера с презентером: настройка печати, текст в кодировке выбранной таблицы, растр, отрезка
    /// </summary>
    internal class EscPosCommands : IDisposable
    {
        /// <summary>
        /// Maps a table number to its encoding and is filled by RegisterCodePage. Registering a
        /// table again replaces its encoding.
        /// </summary>
        private readonly Dictionary<int, System.Text.Encoding> codePages = new Dictionary<int, System.Text.Encoding>();

        public EscPosCommands(PrinterPort port)
        {
            Port = port;
            // Until Encoding is set, text is encoded as code page 437, which matches
            // CodeTable.Pc437.
            Encoding = CodePageEncodings.Instance.GetEncoding(437);
        }

        protected PrinterPort Port { get; private set; }

        /// <summary>Кодировка текста</summary>
        public System.Text.Encoding Encoding { get; set; }

        /// <summary>Кодировка, которую принтер использует для таблицы table</summary>
        public void RegisterCodePage(int table, System.Text.Encoding encoding)
        {
            codePages[table] = encoding;
        }

        public void Write(byte[] data)
        {
            // Every command method ends here, so a port failure surfaces from whichever command
            // was being sent.
            Port.Write(data);
        }

        public byte[] ReadBytes(int count)
        {
            return Port.Read(count);
        }

        public void Initialize()
        {
            // 27 is ASCII ESC and 29 is GS. Every command below starts with one of them, followed
            // by its parameter bytes.
            Write(new byte[] { 27, 64 });
        }

        public void SetMotionUnits(byte horizontal, byte vertical)
        {
            Write(new byte[] { 29, 80, horizontal, vertical });
        }

        public void SetCharacterSpacing(byte spacing)
        {
            Write(new byte[] { 27, 32, spacing });
        }

        /// <summary>Скорость печати (GS ( K, функция 50)</summary>
        public void SetPrintSpeed(byte speed)
        {
            // The bytes 2 and 0 give the length of the following function and value bytes, low
            // byte first.
            Write(new byte[] { 29, 40, 75, 2, 0, 50, speed });
        }

        /// <summary>Плотность печати в процентах (GS |)</summary>
        public void SetPrintDensity(byte density)
        {
            Write(new byte[] { 29, 124, density });
        }

        public void SetJustification(Justification justification)
        {
            Write(new byte[] { 27, 97, (byte)justification });
        }

        public void SetBold(bool enabled)
        {
            Write(new byte[] { 27, 69, (byte)(enabled ? 1 : 0) });
        }

        public void SetUnderline(bool enabled)
        {
            Write(new byte[] { 27, 45, (byte)(enabled ? 1 : 0) });
        }

        public void SetInverse(bool enabled)
        {
            Write(new byte[] { 29, 66, (byte)(enabled ? 1 : 0) });
        }

        public void SelectFont(CharacterFont font)
        {
            Write(new byte[] { 27, 77, (byte)font });
        }

        public void SetLeftMargin(ushort margin)
        {
            // The margin goes low byte first: 300 dots is sent as 44, 1.
            Write(new byte[] { 29, 76, (byte)margin, (byte)(margin >> 8) });
        }

        public void SetPrintAreaWidth(ushort width)
        {
            // Same low-then-high byte order as the left margin.
            Write(new byte[] { 29, 87, (byte)width, (byte)(width >> 8) });
        }

        public void SetLineSpacing(byte spacing)
        {
            Write(new byte[] { 27, 51, spacing });
        }

        public void SetPrintDirection(PrintDirection direction)
        {
            Write(new byte[] { 27, 85, (byte)direction });
        }

        public void SetCharacterSize(CharacterScale width, CharacterScale height)
        {
            // The width scale fills the high nibble and the height the low one, so values 1 and 1
            // give 0x11. A width above 15 loses its upper bits in the byte cast, and a height
            // above 15 spills into the width nibble.
            Write(new byte[] { 29, 33, (byte)((byte)width << 4 | (byte)height) });
        }

        public void PrintText(string text)
        {
            PrintText(Encoding, text);
        }

        public void PrintText(System.Text.Encoding encoding, string text)
        {
            // Null text is sent as an empty write instead of throwing.
            Write(encoding.GetBytes(text ?? ""));
        }

        public void LineFeed()
        {
            Write(new byte[] { 10 });
        }

        public void FeedLines(byte lines)
        {
            Write(new byte[] { 27, 100, lines });
        }

        public void FeedDots(byte dots)
        {
            Write(new byte[] { 27, 74, dots });
        }

        /// <summary>Полоса растра (ESC *): столбцы по 1 или 3 байта, затем перевод строки</summary>
        public void PrintBitImage(BitImageMode mode, byte[] data)
        {
            // In 24-dot double-density mode each column is 3 bytes, so 72 bytes make 24 columns.
            // Other modes count one byte per column.
            int columns = mode == BitImageMode.Dots24DoubleDensity ? data.Length / 3 : data.Length;
            // The column count follows low byte first, so 300 columns are sent as 44, 1.
            var command = new List<byte> { 27, 42, (byte)mode, (byte)columns, (byte)(columns >> 8) };
            command.AddRange(data);
            // The trailing line feed ends the band, so the next call prints below it.
            command.Add(10);
            Write(command.ToArray());
        }

        /// <summary>Полная отрезка (GS V 0)</summary>
        public void Cut()
        {
            Write(new byte[] { 29, 86, 0 });
        }

        public void Dispose()
        {
            // Disposing this object disposes the port passed to the constructor, even if other
            // code still holds it.
            Port.Dispose();
        }
    }

    /// <summary>Драйвер принтера с презентером</summary>
    internal abstract class BaseDescriptor
    {
    }

    /// <summary>Байт состояния из ответа принтера</summary>
    internal class StatusByte
    {
        private readonly byte value;

        public StatusByte(byte value)
        {
            this.value = value;
        }

        /// <summary>
        /// True when any bit of mask is set, not only when all of them are.
        /// </summary>
        public bool IsBitSet(int mask)
        {
            return (value & mask) != 0;
        }
    }

    /// <summary>Состояние, видимое пользователю (байт 4 ответа DLE EOT 20)</summary>
    internal class UserStatus : StatusByte
    {
        public UserStatus(byte value) : base(value) { }

        /// <summary>Печатающая головка поднята: крышка открыта</summary>
        public bool CoverOpen { get { return IsBitSet(1); } }

        /// <summary>Принтер печатает из буфера</summary>
        public bool Spooling { get { return IsBitSet(2); } }
    }

    /// <summary>Неисправимые ошибки (байт 6 ответа DLE EOT 20)</summary>
    internal class UnrecoverableErrors : StatusByte
    {
        public UnrecoverableErrors(byte value) : base(value) { }

        public bool CutterError { get { return IsBitSet(1); } }

        public bool HardwareError { get { return IsBitSet(4); } }
    }

    /// <summary>Датчики бумаги (ответ ESC v)</summary>
    internal class PaperSensorStatus : StatusByte
    {
        public PaperSensorStatus(byte value) : base(value) { }
    }

    /// <summary>Таблица символов (ESC t n)</summary>
    internal enum CodeTable : byte
    {
        Pc437 = 0,
        Pc866 = 7
    }

    /// <summary>Кодовые страницы таблиц символов</summary>
    internal static class CodeTables
    {
        public static int GetCodePage(CodeTable table)
        {
            // Only Pc866 maps to 866. Any other value, including undefined ones, falls back to
            // 437.
            return table == CodeTable.Pc866 ? 866 : 437;
        }

        public static System.Text.Encoding GetEncoding(CodeTable table)
        {
            return CodePageEncodings.Instance.GetEncoding(GetCodePage(table));
        }
    }

    /// <summary>Кодировки по номеру кодовой страницы</summary>
    internal class CodePageEncodings : PrinterEncodings
    {
        /// <summary>
        /// The new modifier hides the base Instance, so this is a separate singleton typed as
        /// CodePageEncodings.
        /// </summary>
        public static new readonly CodePageEncodings Instance = new CodePageEncodings();
    }

    /// <summary>Плотность символов (ESC 0xC1 n)</summary>
    internal enum CharacterDensity : byte
    {
        Normal = 0,
        Condensed = 1
    }

    /// <summary>Направление печати (ESC U n)</summary>
    internal enum PrintDirection : byte
    {
        Bidirectional = 0,
        Unidirectional = 1
    }
}
