using System.Text.RegularExpressions;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Строки шаблонов Frontol. Шаблонов нет ни в одном файле, здесь их простейший вид.
    /// V2 (группа number — значение): «Наименование: …», наименование по частям от «Наименование[ …» до «… ]», «Формат: …»,
    /// код перед наименованием «123. …» и после него «… (123)».
    /// V3 (группа value, у строки кода — code): «Код товара: …», «Код: …», код по частям от «Код[…» до «…]», код перед и после
    /// наименования, как у V2.
    /// </summary>
    internal static class FrontolPatterns
    {
        public static readonly Regex ItemNamePattern = new Regex(@"^Наименование:\s*(?<number>.+)$");

        public static readonly Regex MultiLineNameStartPattern = new Regex(@"^Наименование\[\s*(?<number>.*)$");

        public static readonly Regex MultiLineNameEndPattern = new Regex(@"^(?<number>.*)\]$");

        public static readonly Regex FormatPattern = new Regex(@"^Формат:\s*(?<number>.+)$");

        public static readonly Regex CodePrefixPattern = new Regex(@"^(?<number>\d+)\. ");

        public static readonly Regex CodeSuffixPattern = new Regex(@" \((?<number>\d+)\)$");

        public static readonly Regex ProductCode = new Regex(@"^Код товара:\s*(?<value>\S+)$");

        public static readonly Regex CodeLine = new Regex(@"^Код:\s*(?<code>\S+)$");

        public static readonly Regex CodeContinuationStart = new Regex(@"^Код\[(?<value>[^\]\s]*)$");

        public static readonly Regex CodeContinuationEnd = new Regex(@"^(?<value>[^\[\s]*)\]$");

        public static readonly Regex CodePrefix = new Regex(@"^(?<value>\d+)\. ");

        public static readonly Regex CodeSuffix = new Regex(@" \((?<value>\d+)\)$");

        // Те же шаблоны под именами, которыми их зовёт перехватчик Frontol V4 (FrontolPatterns): код товара, код перед и после
        // наименования, начало и конец кода в несколько строк, строка кода. Имя их группы V4 читает скрытой строкой.
        public static readonly Regex V4ProductCodePattern = ProductCode;

        public static readonly Regex V4CodePrefixPattern = CodePrefix;

        public static readonly Regex V4CodeSuffixPattern = CodeSuffix;

        public static readonly Regex V4CodeStartPattern = CodeContinuationStart;

        public static readonly Regex V4CodeEndPattern = CodeContinuationEnd;

        public static readonly Regex V4CodeLinePattern = CodeLine;
    }
}
