/*
 * Wraps the system encoding for a code page, 866 by default, and forwards every conversion and
 * WebName to it. The wrapper therefore encodes and decodes exactly as
 * Encoding.GetEncoding(codePage) does. The code page is passed both to the base constructor and to
 * the inner lookup, and the constructor throws if that code page is unavailable.
 */
using System.Text;

/// <summary>Кодировка DOS (кодовая страница 866), в которой печатают принтеры и работает эмулятор.</summary>
internal class CodePageEncoding : Encoding
{
    private readonly Encoding inner;

    public CodePageEncoding() : this(866)
    {
    }

    public CodePageEncoding(int codePage) : base(codePage)
    {
        inner = Encoding.GetEncoding(codePage);
    }

    public override int GetByteCount(char[] chars, int index, int count) => inner.GetByteCount(chars, index, count);

    public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex) =>
        inner.GetBytes(chars, charIndex, charCount, bytes, byteIndex);

    public override int GetCharCount(byte[] bytes, int index, int count) => inner.GetCharCount(bytes, index, count);

    public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex) =>
        inner.GetChars(bytes, byteIndex, byteCount, chars, charIndex);

    public override int GetMaxByteCount(int charCount) => inner.GetMaxByteCount(charCount);

    public override int GetMaxCharCount(int byteCount) => inner.GetMaxCharCount(byteCount);

    public override string WebName => inner.WebName;
}
