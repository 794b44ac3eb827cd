/*
 * Small string and value helpers: a blank test, the first non-empty reference, trimming, and code
 * formatting handed to Strings.CodeFormatter.
 */
namespace DradaRex.Utils
{
    internal static partial class StringUtils
    {
        /// <summary>Строка пуста или из одних пробелов</summary>
        internal static bool IsBlank(string input)
        {
            return string.IsNullOrWhiteSpace(input);
        }
    }

    /// <summary>Первое непустое значение</summary>
    internal static class ValueUtils
    {
        public static T Coalesce<T>(params T[] values) where T : class
        {
            // Only null and the zero-length string are skipped, so Coalesce(null, "", " ") returns
            // " " because whitespace counts as a value.
            foreach (var value in values)
                if (value != null && !(value is string && ((string)(object)value).Length == 0))
                    return value;
            // Returned when every value is skipped or none is given.
            return null;
        }
    }

    /// <summary>Текст строк чека без пробелов по краям</summary>
    internal static class TextUtils
    {
        public static string Normalize(string text)
        {
            // Trim removes leading and trailing white space; null stays null rather than becoming
            // empty.
            return text == null ? null : text.Trim();
        }
    }

    /// <summary>Код товара строкой</summary>
    internal static class CodeFormatter
    {
        public static string Format(byte[] code)
        {
            return Strings.CodeFormatter.ToFiscalString(code);
        }
    }
}
