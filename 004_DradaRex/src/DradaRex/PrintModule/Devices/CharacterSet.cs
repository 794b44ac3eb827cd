/*
 * Lists the printer's code tables. Also defines an Encoding that passes every conversion to code
 * page 866 and treats one character as one byte.
 */
namespace DradaRex.PrintModule.Devices
{
    /// <summary>Кодовая таблица принтера</summary>
    internal enum CharacterSet
    {
        /// <summary>
        /// Values follow declaration order from 0 (PC437) to 11 (PC864), so reordering the members
        /// changes their numbers.
        /// </summary>
        PC437,
        PC850,
        PC852,
        PC860,
        PC863,
        PC865,
        PC858,
        PC866,
        WPC1252,
        PC862,
        PC874,
        PC864
    }

    /// <summary>Кодировка кириллицы PC866</summary>
    internal class CodePageEncoding : System.Text.Encoding
    {
        /// <summary>
        /// Looked up once when the type is first used and shared by all instances.
        /// </summary>
        private static readonly System.Text.Encoding Pc866 = GetEncoding(866);

        public override int GetByteCount(char[] chars, int index, int count) { return Pc866.GetByteCount(chars, index, count); }
        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex) { return Pc866.GetBytes(chars, charIndex, charCount, bytes, byteIndex); }
        public override int GetCharCount(byte[] bytes, int index, int count) { return Pc866.GetCharCount(bytes, index, count); }
        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex) { return Pc866.GetChars(bytes, byteIndex, byteCount, chars, charIndex); }
        /// <summary>
        /// PC866 is single-byte, so the largest byte count equals the character count.
        /// </summary>
        public override int GetMaxByteCount(int charCount) { return charCount; }
        /// <summary>
        /// In the same way, each byte decodes to exactly one character.
        /// </summary>
        public override int GetMaxCharCount(int byteCount) { return byteCount; }
    }
}
