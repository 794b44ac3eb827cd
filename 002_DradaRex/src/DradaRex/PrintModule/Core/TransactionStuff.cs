/*
 * Plain data holders, each tagged with the operation type of its transaction and without
 * behaviour: nothing here validates a value or links one holder to another.
 */
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Drivers;

namespace DradaRex.PrintModule.Core
{
    /// <summary>Позиция транзакции, собранная перехватчиком печати чека</summary>
    internal class ItemInfo
    {
        public OperationTypeEnum TransactionType { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// Decimal, so fractional quantities such as 0.5 can be held.
        /// </summary>
        public decimal Count { get; set; }

        public decimal Price { get; set; }

        public Supplier Supplier { get; set; }

        public byte Department { get; set; }

        public string Name { get; set; }

        /// <summary>Налоговые группы команды позиции (0 — нет)</summary>
        public byte[] TaxGroups { get; set; }
    }

    /// <summary>Штрихкод позиции транзакции</summary>
    internal class TransactionItemBarCode
    {
        public OperationTypeEnum TransactionType { get; set; }

        public string Barcode { get; set; }

        /// <summary>
        /// A plain int; no enum or check here limits its range.
        /// </summary>
        public int BarcodeType { get; set; }
    }

    /// <summary>Последняя строка чека: транзакция завершена</summary>
    internal class LastStringInfo
    {
        public OperationTypeEnum TransactionType { get; set; }

        public string Code { get; set; }

        public string Text { get; set; }

        public int Alignment { get; set; }

        /// <summary>
        /// Kept separately from Text; nothing here derives one from the other.
        /// </summary>
        public string[] Lines { get; set; }
    }

    /// <summary>Ссылка на чек транзакции</summary>
    internal class ReferenceLinkInfo
    {
        public OperationTypeEnum TransactionType { get; set; }

        public string ReferenceLink { get; set; }
    }
}
