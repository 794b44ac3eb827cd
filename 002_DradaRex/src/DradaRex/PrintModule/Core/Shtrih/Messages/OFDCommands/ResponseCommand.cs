namespace DradaRex.PrintModule.Core.Shtrih.Messages.OFDCommands
{
    /// <summary>Реквизит чека для ОФД (текст)</summary>
    internal class FiscalReceiptInfo
    {
        public string Text { get; set; }
    }

    /// <summary>Реквизит чека, переданный POS-программой (ИНН покупателя)</summary>
    internal class FiscalDescription : ShtrihPrintMessage
    {
        public FiscalReceiptInfo FiscalReceiptInfo { get; set; }
    }

    /// <summary>Ответ ФН на команду POS-программы</summary>
    internal abstract class OfdResponse
    {
    }

    /// <summary>Текстовый реквизит в ответе</summary>
    internal class TextResponse : OfdResponse
    {
        public FiscalReceiptInfo FiscalReceiptInfo { get; set; }
    }

    /// <summary>Код товара в ответе</summary>
    internal class CodeResponse : OfdResponse
    {
        public byte[] Code { get; set; }
    }

    /// <summary>Команда ФН с ответом. Ни одна команда ФР эмулятора не даёт этих сообщений: обмена с ФН по TLV (FF 0C) в нём нет</summary>
    internal class ResponseCommand : ShtrihPrintMessage
    {
        public OfdResponse Response { get; set; }
    }
}
