/*
 * Parses receipt number text with the invariant culture, so "1,234.50" reads as 1234.50 whatever
 * the system locale.
 */
using System.Globalization;

namespace DradaRex.PrintModule.Core.Calculator
{
    /// <summary>Числа строк чека с точкой</summary>
    internal static class DecimalParsing
    {
        public static decimal AsDecimal(this string text)
        {
            return decimal.Parse(text, NumberStyles.Number, CultureInfo.InvariantCulture);
        }
    }
}
