/// <summary>Строки полей и таблиц ФР фиксированной длины</summary>
internal static class FixedLengthStringHelper
{
    /// <summary>Строка ровно в length символов: обрезана или дополнена нулевыми символами</summary>
    public static string edxwei(string text, int length)
    {
        text = text ?? string.Empty;
        return text.Length >= length ? text.Substring(0, length) : text.PadRight(length, '\0');
    }

    /// <summary>Строка без нулевых символов в конце</summary>
    public static string edxwei(string text)
    {
        return (text ?? string.Empty).TrimEnd('\0');
    }
}
