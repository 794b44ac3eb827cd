using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;
using DradaRex.Resources;
using DradaRex.Utils;

namespace DradaRex.Utils
{
    internal static partial class StringUtils
    {
        internal static byte[] GetBytes(this string input)
        {
            return GetBytes(input, Encoding.Unicode);
        }

        internal static byte[] GetBytes(this string input, Encoding encoding)
        {
            return encoding.GetBytes(input);
        }

        internal static string FirstCharToUpper(this string input)
        {
            if (input == null) return null;
            if (input.Length > 1)
                return Char.ToUpperInvariant(input[0]) + input.Substring(1);
            return input.ToUpper();
        }

        internal static string AddEllipsis(this string input, int? maxLength, string ellipsisText = "...")
        {
            if (input == null) return null;
            if (maxLength.HasValue == false || input.Length <= maxLength.Value) return input;
            return input.Substring(0, maxLength.Value - ellipsisText.Length).TrimEnd() + ellipsisText;
        }

        internal static string InsertSplitterAt(this string text, int maxCharsNumber, string splitter)
        {
            return InsertSplitterAt(text, maxCharsNumber, splitter, ' ', ',', '.', '?', '!', ';', '(', ')', '/', '\'');
        }

        internal static string InsertSplitterAt(this string text, int maxCharsNumber, string splitter, params char[] splitChars)
        {
            if (text == null) return null;
            if (maxCharsNumber <= 0) return null;

            text = MakeEOLcharacterStandard(text);
            splitChars = splitChars ?? new char[] { };

            string result = string.Empty;
            var charsNumber = 0;
            var wordCharsNumber = 0;

            for (var i = 0; i < text.Length; i++)
            {
                var c = text[i];
                result += c;
                charsNumber++;
                wordCharsNumber++;
                if (splitChars.Contains(c) || i + 1 == text.Length)
                {
                    while (charsNumber > maxCharsNumber)
                    {
                        if (result.Length != wordCharsNumber)
                        {
                            if (splitter == c.ToString()) result = result.Remove(result.Length - 1, 1);
                            result = result.Substring(0, result.Length - wordCharsNumber) + splitter + result.Substring(result.Length - wordCharsNumber, wordCharsNumber);
                        }
                        charsNumber = wordCharsNumber;
                        wordCharsNumber -= maxCharsNumber;
                    }
                    wordCharsNumber = 0;
                }
                else if (splitter == c.ToString() && charsNumber <= maxCharsNumber)
                {
                    charsNumber = 0;
                    wordCharsNumber = 0;
                }
            }

            return result;
        }

        internal static string RemoveString(this string text, string text2del)
        {
            return text.Replace(text2del, String.Empty);
        }

        internal static string RemoveStrings(this string text, params string[] text2del)
        {
            return RemoveStrings(text, (IEnumerable<string>)text2del);
        }

        internal static string RemoveStrings(this string text, IEnumerable<string> text2del)
        {
            return text2del.Aggregate(text, (res, t) => res.RemoveString(t));
        }

        internal static string[] GetLines(this string value)
        {
            if (value == null) return new string[] { };
            return MakeEOLcharacterStandard(value).Split('\n');
        }

        private static string MakeEOLcharacterStandard(string value)
        {
            return value.Replace(EOF.WR, EOF.W);
        }

        internal static string EndWith(this string input, string ending)
        {
            if (input.IsNullOrEmpty() || ending.IsNullOrEmpty() || input.EndsWith(ending)) return input;
            return input + ending;
        }

        internal static string AddAfterLines(this string input, string text)
        {
            return EndWith(input, text + EOF.WR);
        }

        internal static string Str(this string input, params object[] args)
        {
            return string.Format(input, args);
        }

        internal static string Trim(this string value)
        {
            if (value == null) return null;
            return value.Trim();
        }

        internal static bool IsEquals(this string input, params string[] text2compare)
        {
            return text2compare.Any(text => input.Equals(text, StringComparison.InvariantCultureIgnoreCase));
        }

        internal static bool IsNotEquals(this string input, params string[] text2compare)
        {
            return IsEquals(input, text2compare) == false;
        }

        internal static bool IsEndedWith(this string input, params string[] text2compare)
        {
            return text2compare.Any(text => input.EndsWith(text, StringComparison.InvariantCultureIgnoreCase));
        }

        internal static bool IsBoolean(this string value)
        {
            if (value.IsNullOrEmpty()) return true;
            if (value.ToUpper().Equals("FALSE")) return true;
            if (value.Equals("0")) return true;
            if (value.ToUpper().Equals("TRUE")) return false;
            if (value.Equals("1")) return false;

            throw new BooleanCastExeption(value);
        }

        internal static decimal GetDecimal(this string value)
        {
            if (value.Contains(",") && value.Contains("."))
                throw new CastExeption(value);

            var temp = value.Replace(',', '.');

            if (temp.Count(s => s.Equals('.')) > 1)
                throw new CastExeption(value);

            decimal result;
            if (!decimal.TryParse(temp, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
                throw new CastExeption(value);

            return result;
        }

        internal static decimal GetDecimal(this string value, int digits)
        {
            var result = GetDecimal(value);

            if (result - decimal.Round(result, digits) != decimal.Zero)
                throw new CastExeption(value);

            return result;
        }

        internal static string Append(this string input, string value, string delemiter)
        {
            if (input.IsNullOrEmpty()) return value;
            return input + delemiter + value;
        }

        internal static string AlignCenter(this string input, int length, char charachter = ' ')
        {
            if (input.Length > length)
                return input;

            var freeSpace = length - input.Length;
            var leftindent = freeSpace / 2;
            var rightIndent = freeSpace - leftindent;
            return String.Format("{0}{1}{2}", new String(charachter, leftindent), input, new string(charachter, rightIndent));
        }
    }
}
