using System.Text;

/// <summary>Кодировка строк ФР: Windows-1251</summary>
internal class vufrwi : Encoding
{
    private static readonly Encoding Cp1251 = GetEncoding(1251);

    public vufrwi()
        : base(1251)
    {
    }

    public override int GetByteCount(char[] chars, int index, int count)
    {
        return Cp1251.GetByteCount(chars, index, count);
    }

    public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
    {
        return Cp1251.GetBytes(chars, charIndex, charCount, bytes, byteIndex);
    }

    public override int GetCharCount(byte[] bytes, int index, int count)
    {
        return Cp1251.GetCharCount(bytes, index, count);
    }

    public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
    {
        return Cp1251.GetChars(bytes, byteIndex, byteCount, chars, charIndex);
    }

    public override int GetMaxByteCount(int charCount)
    {
        return Cp1251.GetMaxByteCount(charCount);
    }

    public override int GetMaxCharCount(int byteCount)
    {
        return Cp1251.GetMaxCharCount(byteCount);
    }
}
