using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Devices.Drivers.Printers;

namespace DradaRex.PrintModule.Core
{
    /// <summary>Документ, который собирает построитель (<see cref="PrintBuilder"/>): принтер чека</summary>
    internal class ReceiptContext
    {
        public ReceiptContext(ReceiptPrinter printer)
        {
            Printer = printer;
        }

        public ReceiptPrinter Printer { get; private set; }
    }

    /// <summary>
    /// Принтер чека: копит строки документа со шрифтами и печатает их на принтере ФР; настройки чека (таблица 1 ФР)
    /// по коду поля, разделы (строки текста, налоговые ставки), сведения кассы.
    /// </summary>
    internal class ReceiptPrinter
    {
        private readonly PrintContent content;
        private readonly CheckModel settings;
        private readonly List<KeyValuePair<PrinterFont, string>> lines = new List<KeyValuePair<PrinterFont, string>>();
        private readonly Dictionary<Type, object> sections = new Dictionary<Type, object>();

        public ReceiptPrinter(PrintContent content, CheckModel settings, PrintSessionState state)
        {
            this.content = content;
            this.settings = settings;
            Settings = state;
        }

        /// <summary>Сведения кассы</summary>
        public PrintSessionState Settings { get; private set; }

        /// <summary>Значение поля таблицы 1 ФР по коду</summary>
        public byte this[string code]
        {
            get { return settings[code]; }
        }

        /// <summary>Раздел принтера (пустой, если его не задали)</summary>
        public T GetSection<T>() where T : class, new()
        {
            object section;
            if (!sections.TryGetValue(typeof(T), out section))
                sections[typeof(T)] = section = new T();
            return (T)section;
        }

        /// <summary>Символов в строке шрифта</summary>
        public int GetLineLength(PrinterFont font)
        {
            return ContentExtensions.GetLineWidth(content, font);
        }

        public void AddLine(PrinterFont font, string text)
        {
            lines.Add(new KeyValuePair<PrinterFont, string>(font, text));
        }

        public void Clear()
        {
            lines.Clear();
        }

        /// <summary>Печатает накопленные строки</summary>
        public void Print()
        {
            foreach (var line in lines)
                content.PrintLine(line.Key, line.Value);
            lines.Clear();
        }

        /// <summary>Печатает накопленные строки и отрезает чек</summary>
        public void Cut(PaperCutType type)
        {
            Print();
            content.FeedAndCut(type == PaperCutType.Partial ? CutMode.Partial : CutMode.Full);
        }
    }

    /// <summary>Строки документа построителя шириной в строку принтера</summary>
    internal static class ReceiptExtensions
    {
        /// <summary>Строка документа; afterFact — и в документе, печатаемом после факта</summary>
        public static void AddLine(ReceiptContext receipt, Action<LineBuilder> compose, bool afterFact = false)
        {
            var line = new LineBuilder();
            compose(line);
            receipt.Printer.AddLine(PrinterFont.Regular, line.Build(GetNormalLineLength(receipt)));
        }

        /// <summary>Строка документа юридического лица</summary>
        public static void AddLegalEntityLine(ReceiptContext receipt, Action<LineBuilder> compose)
        {
            AddLine(receipt, compose);
        }

        public static int GetNormalLineLength(ReceiptContext receipt)
        {
            return GetNormalLineLength(receipt.Printer);
        }

        public static int GetNormalLineLength(ReceiptPrinter printer)
        {
            return printer.GetLineLength(PrinterFont.Regular);
        }

        public static int GetHalfLineLength(ReceiptContext receipt)
        {
            return GetNormalLineLength(receipt) / 2;
        }

        public static int GetTripleLineLength(ReceiptContext receipt)
        {
            return GetNormalLineLength(receipt) / 3;
        }
    }

    /// <summary>Строка текста ФР (клише, рекламный текст)</summary>
    internal interface ITextLine
    {
        string Text { get; }
    }

    /// <summary>Строки текста ФР (раздел принтера чека)</summary>
    internal class TextLineCollection : List<ITextLine>
    {
    }

    /// <summary>Проверки значений построителей</summary>
    internal static class Validation
    {
        public static bool IsNotEmpty(string value)
        {
            return ValueHelper.IsNotEmpty(value);
        }
    }

    /// <summary>Части строки под именами построителей: подпись слева, значение справа, заголовок по центру</summary>
    internal partial class LineBuilder
    {
        public LineBuilder AddLabel(string text) { return Left(text); }

        public LineBuilder AddLabel(char fill) { return Fill(fill); }

        public LineBuilder AddValue(string text) { return Right(text); }

        public LineBuilder AddTitle(string text) { return Center(text); }
    }
}
