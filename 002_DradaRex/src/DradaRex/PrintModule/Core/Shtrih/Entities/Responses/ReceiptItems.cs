/*
 * Receipt items built by the shared-state interceptors, each inheriting its operation type from
 * ReceiptItem. ProductItem covers both products and discounts, and close and cancel items carry
 * sums, payments or a receipt number.
 */
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Entities.Responses.Base;

namespace DradaRex.PrintModule.Core.Shtrih.Entities.Responses
{
    /// <summary>Отдел ФР</summary>
    internal class Section
    {
        public byte Number { get; set; }
    }

    /// <summary>Налог позиции</summary>
    internal class Tax
    {
        public byte Group { get; set; }
    }

    /// <summary>Позиция; скидка, если <see cref="IsDiscount"/></summary>
    internal class ProductItem : ReceiptItem
    {
        public Section Section { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public decimal Sum { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// True means this item is a discount rather than a product.
        /// </summary>
        public bool IsDiscount { get; set; }

        public decimal Discount { get; set; }

        public Tax[] Taxes { get; set; }
    }

    internal class CloseReceiptItem : ReceiptItem
    {
        public decimal Sum { get; set; }

        public decimal[] Payments { get; set; }

        public decimal Change { get; set; }

        public string Text { get; set; }
    }

    internal class CancelReceiptItem : ReceiptItem
    {
        /// <summary>
        /// Stored as ushort, so numbers range from 0 to 65535.
        /// </summary>
        public ushort ReceiptNumber { get; set; }
    }
}
