using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Entities.Commands.Receipt.Base;
using DradaRex.PrintModule.Core.Shtrih.Entities.Responses;
using DradaRex.PrintModule.Core.Shtrih.Entities.Responses.Base;

namespace DradaRex.PrintModule.Core.Shtrih.Entities.Commands.Receipt
{
    /// <summary>Открытие чека операции (0x8D)</summary>
    internal class Operation : ICommandData
    {
        public OperationTypeEnum Type { get; set; }
    }

    /// <summary>Строка чека (0x17, 0x12, 0x2F)</summary>
    internal class TextLine : ICommandData
    {
        public string Text { get; set; }
    }

    /// <summary>Позиция (0x80–0x83)</summary>
    internal class Product : ICommandData
    {
        /// <summary>Отдел; null — не задан</summary>
        public Section Section { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public decimal Sum { get; set; }

        public string MarkCode { get; set; }
    }

    /// <summary>Закрытие чека (0x85)</summary>
    internal class CloseReceipt : ICommandData
    {
        public decimal Sum { get; set; }

        public List<decimal> Payments { get; set; }

        public decimal Change { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Аннулирование чека (0x88)</summary>
    internal class CancelReceipt : ICommandData
    {
    }

    /// <summary>Данные вне позиций, которые идут в чек как есть. Команды ФР эмулятора таких данных не дают</summary>
    internal class HeaderData : ICommandData
    {
        public ReceiptItem Item { get; set; }
    }

    /// <summary>Служебная команда посреди чека. Команды ФР эмулятора в этот вид не переводятся</summary>
    internal class ServiceCommand : ICommandData
    {
    }

    /// <summary>Код маркировки</summary>
    internal class MarkCode
    {
        public string Value { get; set; }
    }

    /// <summary>Код маркировки отдельной командой. Команды ФР эмулятора его не дают</summary>
    internal class MarkCodeData : ICommandData
    {
        public MarkCode Code { get; set; }
    }

    /// <summary>Реквизит (тег) чека</summary>
    internal abstract class Tag
    {
    }

    internal class MarkCodeTag : Tag
    {
        public MarkCode Code { get; set; }
    }

    internal class TextTag : Tag
    {
        public byte[] Data { get; set; }
    }

    /// <summary>Реквизит чека отдельной командой (TLV). Команды ФР эмулятора его не дают: обмена по TLV в нём нет</summary>
    internal class TagData : ICommandData
    {
        public Tag Tag { get; set; }
    }
}
