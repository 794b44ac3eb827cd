/*
 * Prepares text for paper. It tests for emptiness, splits text into lines, and wraps text to a
 * line width, either as fixed-size chunks or as lines broken at separators and joined by a newline
 * string. Logging forwards device errors to the program logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Devices.Utils
{
    /// <summary>Текст для бумаги: переводы строк и перенос по ширине строки</summary>
    internal static class PaperTextExtension
    {
        /// <summary>Перевод строки Windows</summary>
        public const string LF_2WLF = "\r\n";

        public const string LF = "\n";

        public static bool IsNotEmpty(this string text)
        {
            return !string.IsNullOrEmpty(text);
        }

        public static string[] SplitLines(this string text)
        {
            return TextHelper.SplitLines(text);
        }

        /// <summary>Куски текста не длиннее length</summary>
        public static IEnumerable<string> SplitToByLength(this string text, int length)
        {
            // For null, empty or non-positive length, returns one element, and null becomes an
            // empty string.
            if (string.IsNullOrEmpty(text) || length <= 0)
                return new[] { text ?? string.Empty };
            // The chunk count is the ceiling of Length / length. For example, 10 characters at
            // length 4 give (10+3)/4 = 3 chunks of 4, 4 and 2.
            return Enumerable.Range(0, (text.Length + length - 1) / length).Select(i => text.Substring(i * length, Math.Min(length, text.Length - i * length)));
        }

        /// <summary>Текст, перенесённый по ширине length: строка рвётся после последнего из separators в её пределах, строки соединены newLine</summary>
        public static string SplitToByLength(this string text, int length, string newLine, char[] separators)
        {
            if (string.IsNullOrEmpty(text) || length <= 0)
                return text ?? string.Empty;
            var lines = new List<string>();
            while (text.Length > length)
            {
                // Searches backward from index length-1, and the +1 keeps the separator at the end
                // of the line. For example, "ab cd ef" at width 4 becomes "ab ", "cd ", "ef".
                int cut = text.LastIndexOfAny(separators, length - 1) + 1;
                // With no separator in range, -1+1 gives 0, so the line is cut hard at length.
                if (cut <= 0)
                    cut = length;
                lines.Add(text.Substring(0, cut));
                text = text.Substring(cut);
            }
            lines.Add(text);
            return string.Join(newLine, lines);
        }
    }

    /// <summary>Журнал устройств (пишет в журнал программы)</summary>
    internal static class Logging
    {
        public static void WriteError(Exception exception)
        {
            DradaRex.Utils.Logger.Error(exception);
        }

        public static void WriteError(string message, Exception exception)
        {
            // The message and the exception are written as two separate log calls.
            DradaRex.Utils.Logger.WriteError(message);
            DradaRex.Utils.Logger.Error(exception);
        }

        public static void WriteError(string format, params object[] args)
        {
            DradaRex.Utils.Logger.Error(format, args);
        }
    }
}
