using System;
using System.Collections.Generic;
using System.Text;

namespace DradaRex.PrintModule
{
    /// <summary>Строки документа: перенос по словам, разбиение, выравнивание по центру</summary>
    internal static class TextHelper
    {
        public static string Wrap(string text, int width, string newLine)
        {
            return Wrap(text, width, newLine, new[] { ' ' });
        }

        /// <summary>Перенос по словам, разделённым separators</summary>
        public static string Wrap(string text, int width, string newLine, char[] separators)
        {
            var result = new List<string>();
            var line = new StringBuilder();
            foreach (var word in (text ?? "").Split(separators, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Length > 0 && line.Length + 1 + word.Length > width)
                {
                    result.Add(line.ToString());
                    line.Clear();
                }
                if (line.Length > 0) line.Append(' ');
                line.Append(word);
            }
            if (line.Length > 0) result.Add(line.ToString());
            return string.Join(newLine, result);
        }

        /// <summary>Строки текста одной строкой: пробелы и переводы строк между словами — один пробел</summary>
        public static string Normalize(string text)
        {
            return string.Join(" ", (text ?? string.Empty).Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>Текст без пробелов по краям; null — пустой</summary>
        public static string TrimToNull(string text)
        {
            text = text == null ? null : text.Trim();
            return string.IsNullOrEmpty(text) ? null : text;
        }

        /// <summary>Строки текста (разделители \r\n, \n, \r)</summary>
        public static string[] SplitLines(string text)
        {
            return (text ?? "").Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
        }

        /// <summary>Текст по центру строки шириной width</summary>
        public static string Center(string text, int width, char fill)
        {
            int free = Math.Max(0, width - text.Length);
            return new string(fill, free / 2) + text + new string(fill, free - free / 2);
        }

        /// <summary>string.Format, а при ошибке формата — сам формат</summary>
        public static string SafeFormat(string format, params object[] args)
        {
            try
            {
                return string.Format(format, args);
            }
            catch (FormatException)
            {
                return format;
            }
        }
    }

    /// <summary>Байты растра</summary>
    internal static class ByteHelper
    {
        /// <summary>Инверсия битов</summary>
        public static byte Invert(byte value)
        {
            return (byte)~value;
        }

        /// <summary>Биты в обратном порядке</summary>
        public static byte ReverseBits(byte value)
        {
            byte result = 0;
            for (int i = 0; i < 8; i++)
                if ((value & (1 << i)) != 0) result |= (byte)(0x80 >> i);
            return result;
        }
    }
}
