using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace DradaRex.PrintModule.Core
{
    internal enum ColumnAlignment
    {
        Left,
        Right
    }

    /// <summary>Часть строки позиции: текст, выравнивание; ownLine — часть печатается своей строкой</summary>
    internal class ColumnPart
    {
        public ColumnPart(string text, ColumnAlignment alignment, bool ownLine)
        {
            Text = text ?? string.Empty;
            Alignment = alignment;
            OwnLine = ownLine;
        }

        public string Text { get; private set; }

        public ColumnAlignment Alignment { get; private set; }

        public bool OwnLine { get; private set; }
    }

    /// <summary>
    /// Строки позиции шириной width: части слева и справа идут в одну строку, пока помещаются; часть, которой нет места,
    /// и часть со своей строкой начинают новую; длинный текст слева переносится по словам.
    /// </summary>
    internal class ColumnText
    {
        private readonly int width;
        private readonly List<ColumnPart> parts = new List<ColumnPart>();

        public ColumnText(int width)
        {
            this.width = width;
        }

        public void Add(ColumnPart part)
        {
            parts.Add(part);
        }

        public string[] Build()
        {
            var lines = new List<string>();
            string left = string.Empty, right = string.Empty;
            Action flush = () =>
            {
                if (left.Length > 0 || right.Length > 0)
                    lines.Add(new LineBuilder().Left(left).Right(right).Build(width));
                left = right = string.Empty;
            };
            foreach (var part in parts)
            {
                if (part.OwnLine)
                {
                    flush();
                    lines.Add(part.Alignment == ColumnAlignment.Right ? part.Text.PadLeft(width) : part.Text);
                    continue;
                }
                if (part.Alignment == ColumnAlignment.Left)
                {
                    if (right.Length > 0 || (left.Length > 0 && left.Length + 1 + part.Text.Length > width))
                        flush();
                    var wrapped = TextHelper.SplitLines(TextHelper.Wrap(part.Text, width, "\n"));
                    for (int i = 0; i < wrapped.Length - 1; i++)
                        lines.Add(wrapped[i]);
                    left = left.Length > 0 ? left + " " + wrapped.Last() : wrapped.Last();
                }
                else
                {
                    if (right.Length > 0 || left.Length + 1 + part.Text.Length > width)
                        flush();
                    right = part.Text;
                }
            }
            flush();
            return lines.ToArray();
        }
    }

    /// <summary>Проверки значений: пустая строка, пустой набор</summary>
    internal static partial class ValueHelper
    {
        public static bool IsEmpty(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNotEmpty(string value)
        {
            return !IsEmpty(value);
        }

        public static bool IsEmpty(IEnumerable values)
        {
            return values == null || !values.GetEnumerator().MoveNext();
        }

        public static bool IsNotEmpty(IEnumerable values)
        {
            return !IsEmpty(values);
        }

        public static bool HasValue<T>(T? value) where T : struct
        {
            return value.HasValue;
        }

        public static bool HasValue(string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        /// <summary>Первое непустое значение (строка — не из одних пробелов)</summary>
        public static T FirstNotEmpty<T>(params T[] values) where T : class
        {
            return values.FirstOrDefault(value => value is string ? IsNotEmpty(value as string) : value != null);
        }
    }

    /// <summary>
    /// Шаблоны текста позиции: скрываемый штрихкод, код маркировки в начале и в конце наименования. Их тексты и имя
    /// группы кода (скрытая строка) в код не входят, поэтому шаблоны ничего не находят: штрихкоды печатаются все,
    /// наименование — как передано.
    /// </summary>
    internal static class TextPatterns
    {
        private const string Nothing = "(?!)";

        public static readonly Regex HiddenBarcode = new Regex(Nothing);

        public static readonly Regex MarkAtStart = new Regex(Nothing);

        public static readonly Regex MarkAtEnd = new Regex(Nothing);
    }
}
