using System;
using System.Collections.Generic;

namespace DradaRex.Utils
{
    internal static class SplitExt
    {
        internal static IEnumerable<string> SplitByLength(this string input, int length)
        {
            var position = 0;

            while (position + length < input.Length)
            {
                yield return input.Substring(position, length);
                position += length;
            }

            yield return input.Substring(position);
        }

        internal static string[] Split(this string input, char separator, StringSplitOptions options)
        {
            return input.Split(new[] { separator }, options);
        }

        internal static string[] Split(this string input, char separator1, char separator2, StringSplitOptions options)
        {
            return input.Split(new[] { separator1, separator2 }, options);
        }

        internal static string[] Split(this string input, char separator1, char separator2, char separator3, StringSplitOptions options)
        {
            return input.Split(new[] { separator1, separator2, separator3 }, options);
        }

        internal static string[] Split(this string input, char separator1, char separator2, char separator3, char separator4, StringSplitOptions options)
        {
            return input.Split(new[] { separator1, separator2, separator3, separator4 }, options);
        }

        internal static string[] Split(this string input, char separator1, char separator2, char separator3, char separator4, char separator5, StringSplitOptions options)
        {
            return input.Split(new[] { separator1, separator2, separator3, separator4, separator5 }, options);
        }

        internal static string[] Split(this string input, params string[] separators)
        {
            return input.Split(separators, StringSplitOptions.None);
        }

        internal static string[] Split(this string input, string separator, StringSplitOptions options)
        {
            return input.Split(new[] { separator }, options);
        }

        internal static string[] Split(this string input, string separator1, string separator2, StringSplitOptions options)
        {
            return input.Split(new[] { separator1, separator2 }, options);
        }

        internal static string[] Split(this string input, string separator1, string separator2, string separator3, StringSplitOptions options)
        {
            return input.Split(new[] { separator1, separator2, separator3 }, options);
        }

        internal static string[] Split(this string input, string separator1, string separator2, string separator3, string separator4, StringSplitOptions options)
        {
            return input.Split(new[] { separator1, separator2, separator3, separator4 }, options);
        }

        internal static string[] Split(this string input, string separator1, string separator2, string separator3, string separator4, string separator5, StringSplitOptions options)
        {
            return input.Split(new[] { separator1, separator2, separator3, separator4, separator5 }, options);
        }
    }
}
