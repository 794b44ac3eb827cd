/*
 * Plain data shapes for receipt elements: item attributes, taxes, and item, discount, payment and
 * close operations. Only TaxList has behaviour: every new list begins with the default tax group.
 */
using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Tokens;

namespace DradaRex.PrintModule.Core.Shtrih.Elements
{
    /// <summary>Реквизит позиции</summary>
    internal abstract class ItemAttribute
    {
    }

    internal class CodeAttribute : ItemAttribute
    {
        /// <summary>
        /// The code as raw bytes, unlike ItemOperation.Code, which is a string.
        /// </summary>
        public byte[] Code { get; set; }
    }

    internal class NameAttribute : ItemAttribute
    {
        public TokenValue Name { get; set; }
    }

    /// <summary>Налог</summary>
    internal interface ITax
    {
    }

    /// <summary>Налоговая группа ФР; IsDefault = 1 — налог по умолчанию</summary>
    internal class TaxInfo : ITax
    {
        public byte Group { get; set; }

        /// <summary>
        /// An int flag where 1 marks the default tax.
        /// </summary>
        public int IsDefault { get; set; }
    }

    /// <summary>Налоги ФР: группа 1 — по умолчанию</summary>
    internal class TaxList : List<ITax>
    {
        public TaxList()
        {
            // Each new TaxList already holds one entry, group 1 marked default, so further taxes
            // are appended after it.
            Add(new TaxInfo { Group = 1, IsDefault = 1 });
        }
    }

    /// <summary>Позиция или её сторно</summary>
    internal class ItemOperation
    {
        public OperationTypeEnum OperationType { get; set; }

        /// <summary>
        /// Typed as object, so any product description can be attached and readers must cast it.
        /// </summary>
        public object ProductInfo { get; set; }

        public decimal Price { get; set; }

        public ITax Tax { get; set; }

        public decimal Amount { get; set; }

        public byte Department { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// The same type carries both an item and its reversal; this flag tells them apart.
        /// </summary>
        public bool IsStorno { get; set; }
    }

    /// <summary>Скидка или её сторно</summary>
    internal class DiscountOperation
    {
        public OperationTypeEnum OperationType { get; set; }

        public decimal Percent { get; set; }

        public decimal Amount { get; set; }

        public byte Department { get; set; }

        public string Title { get; set; }

        public bool IsStorno { get; set; }
    }

    /// <summary>Оплата чека</summary>
    internal class PaymentOperation
    {
        public OperationTypeEnum OperationType { get; set; }

        public byte Department { get; set; }

        public decimal Cash { get; set; }

        /// <summary>
        /// Amounts per payment kind, kept alongside the separate Cash and Card totals.
        /// </summary>
        public decimal[] Payments { get; set; }

        public int PaymentType { get; set; }

        public decimal Change { get; set; }

        public decimal Card { get; set; }

        public decimal Amount { get; set; }

        public decimal Total { get; set; }
    }

    /// <summary>Закрытие документа с итогом</summary>
    internal class CloseOperation
    {
        public OperationTypeEnum OperationType { get; set; }

        public decimal Totals { get; set; }
    }
}
