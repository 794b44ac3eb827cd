using DradaRex.PrintModule.Core;

namespace DradaRex.PrintModule.DAL.Tax
{
    /// <summary>Строка текста ФР с её порядком в разделе принтера чека (PrintBuilder берёт её из своих DAL-пространств: Core.TextLine заслонил бы TextLine команд чека у перехватчиков)</summary>
    internal class TextLine : ITextLine
    {
        public int Order { get; set; }

        public string Text { get; set; }
    }
}
