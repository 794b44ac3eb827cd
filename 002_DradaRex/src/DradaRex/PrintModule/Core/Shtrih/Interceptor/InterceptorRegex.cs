using System.Text.RegularExpressions;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptor
{
    /// <summary>
    /// Строки кода маркировки и дополнительного текста среди строк чека 1С (группа 1 — значение).
    /// Шаблонов нет ни в одном файле: здесь строки «КМ: …», код по частям от «КМ[ …» до «… ]», «Доп: …».
    /// </summary>
    internal static class InterceptorRegex
    {
        public static readonly Regex MarkCode = new Regex(@"^КМ:\s*(.+)$");

        public static readonly Regex MarkCodeStart = new Regex(@"^КМ\[\s*(.*)$");

        public static readonly Regex MarkCodeEnd = new Regex(@"^(.*)\]$");

        public static readonly Regex AdditionalText = new Regex(@"^Доп:\s*(.+)$");
    }

    /// <summary>Текст реквизита: байты тега в кодировке ФР</summary>
    internal static class TagConverter
    {
        public static string ToText(byte[] data)
        {
            return Commands.TextEncoder.Decode(data);
        }
    }
}
