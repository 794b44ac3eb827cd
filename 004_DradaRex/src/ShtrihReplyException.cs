/// <summary>Ошибка ФР ШТРИХ: код ошибки из ответа (255 — ответ не получен или неверен)</summary>
internal class ShtrihReplyException : System.Exception
{
    public ShtrihReplyException(int code, string message)
        : base(message)
    {
        ReplyErrorCode = (byte)code;
    }

    /// <summary>Код ошибки</summary>
    public byte ReplyErrorCode { get; private set; }
}

/// <summary>Код ответа ФР ШТРИХ и его текст</summary>
internal partial class ShtrihReplyCode
{
    /// <summary>Ошибок нет</summary>
    public static readonly ShtrihReplyCode NoErrors = new ShtrihReplyCode(0);

    private ShtrihReplyCode(byte code)
    {
        CodeByte = code;
    }

    /// <summary>Код</summary>
    public byte CodeByte { get; private set; }

    /// <summary>Текст: тексты ошибок не поставлены, поэтому код</summary>
    public string CodeText
    {
        get { return string.Format(" (0x{0:X2})", CodeByte); }
    }

    /// <summary>Код ошибки из ответа (null для 0)</summary>
    public static ShtrihReplyCode FromErrorCode(byte code)
    {
        return code == 0 ? null : new ShtrihReplyCode(code);
    }
}

/// <summary>Кодировка текста ФР ШТРИХ (Windows-1251)</summary>
internal class ShtrihTextEncoding : System.Text.Encoding
{
    private static readonly System.Text.Encoding Cp1251 = System.Text.Encoding.GetEncoding(1251);

    public override int GetByteCount(char[] chars, int index, int count) { return Cp1251.GetByteCount(chars, index, count); }
    public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex) { return Cp1251.GetBytes(chars, charIndex, charCount, bytes, byteIndex); }
    public override int GetCharCount(byte[] bytes, int index, int count) { return Cp1251.GetCharCount(bytes, index, count); }
    public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex) { return Cp1251.GetChars(bytes, byteIndex, byteCount, chars, charIndex); }
    public override int GetMaxByteCount(int charCount) { return charCount; }
    public override int GetMaxCharCount(int byteCount) { return byteCount; }
}
