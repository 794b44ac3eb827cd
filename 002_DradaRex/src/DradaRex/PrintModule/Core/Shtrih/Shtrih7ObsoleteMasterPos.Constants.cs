namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Имена групп и разделители строк чека устаревшего MasterPOS. В коде их нет; здесь их простейшие формы:
    /// позиция «цена;количество;отдел;сумма», скидка «СКИДКА;сумма», надбавка «НАДБАВКА;сумма», налог «номер;ПРИХОД» (РАСХОД, ВОЗВРАТ ПРИХОДА, ВОЗВРАТ РАСХОДА).
    /// </summary>
    internal partial class Shtrih7ObsoleteMasterPos
    {
        private static class Constants
        {
            public const string CommandDelimeter = ";";
            public const string Price = "price";
            public const string Count = "count";
            public const string Amount = "amount";
            public const string Sum = "sum";
            public const string TaxRate = "rate";
            public const string BillMode = "bill";
            public const string OperationValue = "operation";
            public const string ModifierType = "modifier";
            public const string DiscountTypeSyу = "СКИДКА";
            public const string NotDiscountTypeSyу = "НАДБАВКА";
            public const string DiscountText = "Скидка";
            public const string SurchargeText = "Надбавка";
            public const string OperationTypePlus = "ПРИХОД";
            public const string OperationTypeMinus = "РАСХОД";
            public const string OperationTypeBack = "ВОЗВРАТ ПРИХОДА";
            public const string OperationTypeBackMinus = "ВОЗВРАТ РАСХОДА";
        }

        /// <summary>Налог ФР: группа и ставка, %</summary>
        internal class Tax
        {
            public byte Number { get; set; }

            public decimal Percent { get; set; }
        }
    }
}

namespace DradaRex.PrintModule.Core.Services.Commands
{
    /// <summary>Разделители текста команд печати: блок строк разделён переводом строки, части названия — пробелом</summary>
    internal static class Constants
    {
        public const string TextBlockDelimeter = "\r\n";
        public const string NewLine = "\n";
        public const string RowDelimeter = " ";
    }
}

namespace DradaRex.Utils.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>Разбор строк чека</summary>
    internal static class TextParsing
    {
        public static string[] SplitEx(this string text, string separator, StringSplitOptions options)
        {
            return text.Split(new[] { separator }, options);
        }

        /// <summary>Части строки по count символов</summary>
        public static IEnumerable<string> SplitEx(this string text, int count)
        {
            return count <= 0 || text.Length <= count ? new[] { text } : text.SplitByLength(count).ToArray();
        }

        /// <summary>Число из строки (запятая или точка); <see cref="ParseException"/>, если это не число</summary>
        public static decimal ToDecimal(this string text)
        {
            try
            {
                return DradaRex.PrintModule.Core.Shtrih.Receipts.DecimalParser.Parse(text);
            }
            catch (FormatException)
            {
                throw new ParseException(string.Format("«{0}» не число", text));
            }
        }
    }

    /// <summary>Строка не разобрана</summary>
    internal class ParseException : Exception
    {
        public ParseException(string message)
            : base(message)
        {
        }
    }
}
