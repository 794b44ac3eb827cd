using System.Collections.Generic;

namespace DradaRex.PrintModule.DAL.Tax
{
    // Строки текста ФР — раздел принтера чека, как налоговые ставки (TaxRateCollection); в пространстве имён Core
    // они заслонили бы строку текста перехватчиков (Shtrih.Entities.Commands.Receipt.TextLine) в их файлах.
    /// <summary>Строка текста ФР (клише, рекламный текст)</summary>
    internal interface ITextLine
    {
        string Text { get; }
    }

    internal class TextLine : ITextLine
    {
        public int Order { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Строки текста ФР (раздел принтера чека)</summary>
    internal class TextLineCollection : List<ITextLine>
    {
    }
}
