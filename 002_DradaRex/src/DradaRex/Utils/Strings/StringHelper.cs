/*
 * Text formatters for printed values: a caption followed by a value, an amount in money with two
 * decimals, and a byte code as hexadecimal text.
 */
using System;
using System.Globalization;
using System.Linq;

namespace DradaRex.Utils.Strings
{
    /// <summary>Подпись со значением</summary>
    internal static class TextFormatter
    {
        public static string Format<T>(T value, string caption)
        {
            // The caption comes first, so Format(5, "Qty") gives "Qty 5". A null value leaves a
            // trailing space.
            return string.Concat(caption, " ", value);
        }
    }

    /// <summary>Сумма в рублях с копейками</summary>
    internal static class MoneyFormatter
    {
        public static string ToMoneyString(decimal sum)
        {
            // Invariant culture fixes the point as the decimal separator. For example, 12.5 gives
            // "12.50" and -3 gives "-3.00".
            return sum.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Код товара строкой: байты кода в шестнадцатеричном виде</summary>
    internal static class CodeFormatter
    {
        public static string ToFiscalString(byte[] code)
        {
            // BitConverter writes uppercase hex pairs joined by dashes, and the dashes are
            // removed. For example, bytes 0x0A and 0xFF become "0AFF".
            return code == null ? string.Empty : BitConverter.ToString(code).Replace("-", string.Empty);
        }
    }
}
