/*
 * Describes receipt elements built from printed lines: a shared base with operation type, amount
 * and payments, plus position, payment and cancellation items. Totals can add up SignedAmount for
 * every item, and in this file only positions override it, so a storno line reduces the sum.
 */
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Models.Tokens.Values;

namespace DradaRex.PrintModule.Core.Shtrih.Models.Tokens
{
    /// <summary>Элемент чека, собранный перехватчиком из строк чека</summary>
    internal abstract class ReceiptItem
    {
        public OperationTypeEnum OperationType { get; set; }

        public decimal Amount { get; set; }

        public PaymentEntry[] Payments { get; set; }

        /// <summary>Сумма со знаком, с которой элемент входит в итог</summary>
        public virtual decimal SignedAmount
        {
            // Payment and cancel items use this base value, so their Amount enters the total as it
            // is.
            get { return Amount; }
        }
    }

    internal class PositionItem : ReceiptItem
    {
        public string Name { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public byte Section { get; set; }

        public bool IsStorno { get; set; }

        public override decimal SignedAmount
        {
            // A storno position with Amount 150 gives -150, which cancels an earlier 150 sale when
            // the items are summed.
            get { return IsStorno ? -Amount : Amount; }
        }
    }

    internal class PaymentItem : ReceiptItem
    {
        public decimal Change { get; set; }

        public string[] Attributes { get; set; }

        public string Comment { get; set; }
    }

    internal class CancelItem : ReceiptItem
    {
        public string Cashier { get; set; }
    }
}
