using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Элемент чека (<see cref="Transaction"/>).
    /// </summary>
    internal abstract class TransactionItem
    {
    }

    /// <summary>
    /// Начало чека: тип операции.
    /// </summary>
    internal class TransactionStartItem : TransactionItem
    {
        public OperationTypeEnum OperationType { get; set; }
    }

    /// <summary>
    /// Закрытие чека.
    /// </summary>
    internal class TransactionEndItem : TransactionItem
    {
    }

    /// <summary>
    /// Элемент чека с типом операции.
    /// </summary>
    internal abstract class OperationItem : TransactionItem
    {
        public OperationTypeEnum OperationType { get; set; }
    }

    /// <summary>
    /// Позиция чека: количество, цена, стоимость, отдел, налоговые группы, текст.
    /// </summary>
    internal class SaleItem : OperationItem
    {
        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        /// <summary>Стоимость позиции</summary>
        public decimal Amount { get; set; }

        public byte Department { get; set; }

        /// <summary>Номера налоговых групп ФР (0 — нет)</summary>
        public byte[] TaxGroups { get; set; }

        public string Text { get; set; }
    }

    /// <summary>
    /// Скидка (меньше нуля) или наценка (больше нуля) чека или позиции.
    /// </summary>
    internal class AdjustmentItem : TransactionItem
    {
        public ModifierTypeEnum Type { get; set; }

        /// <summary>Сумма со знаком: скидка уменьшает итог</summary>
        public decimal Amount { get; set; }

        /// <summary>Позиция, к которой относится модификатор; null — на чек</summary>
        public SaleItem Target { get; set; }

        /// <summary>Текст скидки или наценки</summary>
        public string Text { get; set; }

        /// <summary>Номера налоговых групп ФР (0 — нет)</summary>
        public byte[] TaxGroups { get; set; } = new byte[4];
    }
}
