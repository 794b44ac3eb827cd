/*
 * Small stateless helpers for null and emptiness checks, string formatting, line splitting, word
 * wrapping, joining collections, reading the assembly version and turning objects into JSON for
 * logs. Each method is a direct wrapper or a short loop and shares nothing with the others, so
 * they can be called in any order and from any caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace DradaRex.Utils
{
    /// <summary>Проверки значений</summary>
    internal static class Check
    {
        public static bool IsNotNull(object value)
        {
            return value != null;
        }

        public static bool HasValue<T>(T? value) where T : struct
        {
            return value.HasValue;
        }

        public static bool HasValue(string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool IsEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>Набор пуст или null</summary>
        public static bool IsEmpty(System.Collections.IEnumerable values)
        {
            // Only one MoveNext call is made, so a sequence is never walked to its end just to
            // decide whether it is empty.
            return values == null || !values.GetEnumerator().MoveNext();
        }
    }

    internal static class StringHelper
    {
        public static bool IsEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotEmpty(string value)
        {
            return !IsEmpty(value);
        }

        public static string Format(string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>Строки текста</summary>
        public static string[] SplitLines(string text)
        {
            // Both Windows and Unix line breaks split the text, and "\r\n" counts as a single
            // break. Null gives one empty line, and "a\n\nb" gives three lines with an empty one
            // in the middle.
            return (text ?? string.Empty).Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
        }

        /// <summary>Текст по строкам не длиннее width: слова (разделённые splitter) соединены separator, строки — переводом строки</summary>
        public static string Wrap(string text, int width, string separator, char splitter = ' ')
        {
            var lines = new List<string>();
            var line = string.Empty;
            // Empty entries are dropped, so runs of the splitter, or a splitter at either end,
            // produce no empty words.
            foreach (var word in (text ?? string.Empty).Split(new[] { splitter }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A word that would push the current line past width starts a new line. A single
                // word longer than width is kept whole on its own line, so such a line can exceed
                // width.
                if (line.Length > 0 && line.Length + separator.Length + word.Length > width)
                {
                    lines.Add(line);
                    line = string.Empty;
                }
                // With width 10, separator " " and the words "abc", "defg" and "hi": "abc defg" is
                // 8 characters, and adding " hi" would make 11, which is more than 10, so the
                // result is "abc defg\nhi".
                line = line.Length == 0 ? word : line + separator + word;
            }
            // The last line is always added, so null or blank text yields an empty string rather
            // than no lines.
            lines.Add(line);
            return string.Join("\n", lines);
        }
    }

    internal static class CollectionHelper
    {
        /// <summary>Элементы через разделитель</summary>
        public static string Join(IEnumerable items, string separator)
        {
            // A null collection gives an empty string. Otherwise each item is converted to text by
            // string.Join.
            return items == null ? string.Empty : string.Join(separator, items.Cast<object>());
        }

        /// <summary>Значение есть среди values</summary>
        public static bool IsIn<T>(T value, params T[] values)
        {
            // This is a linear search using the default equality comparer for T.
            return values.Contains(value);
        }
    }

    internal static class VersionHelper
    {
        /// <summary>Версия модуля печати для данного клиента облака</summary>
        public static string GetVersion(string client)
        {
            // Returns the version of the assembly that contains VersionHelper, as
            // Major.Minor.Build.Revision text.
            return typeof(VersionHelper).Assembly.GetName().Version.ToString();
        }
    }

    internal static class DebugStringExtensions
    {
        /// <summary>Объект в JSON для журнала</summary>
        public static string AsDebugString(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
