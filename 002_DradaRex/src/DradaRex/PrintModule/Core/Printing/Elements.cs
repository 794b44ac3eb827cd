/*
 * Holds the plain data models that the check layout reads: document elements, their sums and
 * taxes, payments, sections, documents and reports. Elements form a hierarchy rooted in
 * ElementModel, whose header keeps the command code that carried the element. SumElement adds a
 * sum with its taxes, ItemElement and ModifierElement build on it for positions and for discounts
 * or markups, and TotalElement gathers the check result with its payments. Most members are bare
 * properties; TaxRateModel defines value equality, and TaxModelHelper prepares tax lists before
 * printing.
 */
using System;
using System.Collections.Generic;
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core
{
    /// <summary>Заголовок элемента документа: код команды ФР, которой элемент передан</summary>
    internal class ElementHeader
    {
        public ushort Type { get; set; }
    }

    /// <summary>Элемент документа, который раскладывает <see cref="CheckTemplateCooker"/></summary>
    internal class ElementModel
    {
        public ElementModel()
        {
            // The header is created here so that reading Header.Type on a new element never meets
            // null; the setter can still replace or clear it.
            Header = new ElementHeader();
        }

        public ElementHeader Header { get; set; }
    }

    /// <summary>Элемент с суммой и её налогами</summary>
    internal class SumElement : ElementModel
    {
        public SumElement()
        {
            // Taxes start as an empty list, so loops over them work before any tax is added.
            Taxes = new List<TaxModel>();
        }

        public decimal Sum { get; set; }

        public IList<TaxModel> Taxes { get; set; }
    }

    /// <summary>Позиция чека</summary>
    internal class ItemElement : SumElement
    {
        public string ItemName { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public SectionModel Section { get; set; }
    }

    /// <summary>Товар</summary>
    internal class ProductElement : ItemElement
    {
        public string Mark { get; set; }

        public string UnitName { get; set; }
    }

    /// <summary>Услуга</summary>
    internal class ServiceElement : ItemElement
    {
    }

    /// <summary>Скидка или наценка</summary>
    internal class ModifierElement : SumElement
    {
        public string Name { get; set; }

        public string Text { get; set; }

        public string Description { get; set; }

        public bool IsCancelled { get; set; }

        public ModifierTypeEnum ModifierType { get; set; }

        public OperationTypeEnum OperationType { get; set; }
    }

    internal class DiscountElement : ModifierElement
    {
    }

    internal class MarkupElement : ModifierElement
    {
    }

    internal class DiscountStornoElement : ModifierElement
    {
    }

    internal class MarkupStornoElement : ModifierElement
    {
    }

    /// <summary>Итог чека: сумма, скидка или наценка на чек, оплаты, сдача</summary>
    internal class TotalElement : SumElement
    {
        public TotalElement()
        {
            // Payments start empty for the same reason as Taxes.
            Payments = new List<PaymentModel>();
        }

        public string Title { get; set; }

        public OperationTypeEnum OperationType { get; set; }

        public decimal SubTotal { get; set; }

        /// <summary>
        /// This is nullable so a check with no discount or markup can be told apart from one whose
        /// modifier is zero.
        /// </summary>
        public ModifierTypeEnum? ModifierType { get; set; }

        public decimal ModifierPercent { get; set; }

        public decimal ModifierSum { get; set; }

        public decimal TotalSum { get; set; }

        public decimal Change { get; set; }

        public IList<PaymentModel> Payments { get; set; }
    }

    /// <summary>Оплата чека</summary>
    internal class PaymentModel
    {
        public PaymentTypeModel Type { get; set; }

        public decimal Sum { get; set; }
    }

    /// <summary>Вид оплаты: номер ФР и название</summary>
    internal class PaymentTypeModel
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>Отдел (секция)</summary>
    internal class SectionModel
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    internal class TextElement : ElementModel
    {
        public TextElement()
        {
            // A new text element prints by default; ContentFactory builds its empty footer with
            // Enabled set to false instead.
            Enabled = true;
        }

        public bool Enabled { get; set; }

        public string Text { get; set; }
    }

    internal class WideTextElement : TextElement
    {
    }

    internal class BarcodeElement : TextElement
    {
        public byte BarcodeType { get; set; }
    }

    internal class FeedElement : ElementModel
    {
        public byte Lines { get; set; }
    }

    internal class DrawerElement : ElementModel
    {
        public byte Pin { get; set; }

        public byte Pulse { get; set; }
    }

    internal class SoundElement : ElementModel
    {
        public int Frequency { get; set; }

        public int Duration { get; set; }
    }

    internal class CommandElement : ElementModel
    {
        public byte Code { get; set; }

        public byte[] Data { get; set; }
    }

    internal class CashboxInfoElement : ElementModel
    {
        public string Title { get; set; }

        public string Value { get; set; }
    }

    internal class CancelElement : ElementModel
    {
    }

    internal class MoneyPlacementElement : ElementModel
    {
        public MoneyPlacementTypeEnum PlacementType { get; set; }

        public decimal Amount { get; set; }
    }

    /// <summary>Документ: номер чека (фискальный признак), порядковый номер, время, сумма в кассе, автономный режим</summary>
    internal class DocumentModel
    {
        public string CheckNumber { get; set; }

        public int CheckOrderNumber { get; set; }

        public DateTime DateTime { get; set; }

        public decimal Sum { get; set; }

        public bool OfflineMode { get; set; }
    }

    /// <summary>Z-отчёт для печати</summary>
    internal class ZReportModel
    {
    }

    /// <summary>X-отчёт для печати</summary>
    internal class XReportModel
    {
    }

    /// <summary>Чек, отрисованный в текст: строки и шрифты строк</summary>
    internal partial class CookedDocument
    {
        public string Text { get; set; }

        public string Commands { get; set; }
    }

    /// <summary>Налог: ставка, процент, сумма</summary>
    internal class TaxModel
    {
        public TaxRateModel Tax { get; set; }

        public int TaxType { get; set; }

        public decimal TaxValue { get; set; }

        public decimal Sum { get; set; }

        public decimal TaxSum { get; set; }
    }

    /// <summary>Налоговая ставка ФР: номер группы, название, процент</summary>
    internal class TaxRateModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public decimal Rate { get; set; }

        /// <summary>
        /// Two rates are equal when group number, percent and name all match. Decimal comparison
        /// ignores scale, so 12 and 12.00 count as the same rate.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as TaxRateModel;
            return other != null && other.Id == Id && other.Rate == Rate && other.Name == Name;
        }

        public override int GetHashCode()
        {
            // Name is left out of the hash, which is allowed because equal rates always share Id
            // and Rate; rates that differ only by name simply share a hash.
            return Id.GetHashCode() ^ Rate.GetHashCode();
        }
    }

    internal static class TaxModelHelper
    {
        /// <summary>Налоги со ставкой; сумма налога, где её нет, — из процента и суммы</summary>
        public static IEnumerable<TaxModel> Prepare(IEnumerable<TaxModel> taxes)
        {
            foreach (var tax in taxes)
            {
                // Entries that are null or have no rate are dropped from the output, not passed
                // through unchanged.
                if (tax == null || tax.Tax == null)
                    continue;
                // Sum is filled from TaxSum only when Sum is zero and TaxSum is not; for example,
                // Sum 0 and TaxSum 120 gives Sum 120. The change is made on the caller's object.
                if (tax.Sum == 0 && tax.TaxSum != 0)
                    tax.Sum = tax.TaxSum;
                yield return tax;
            }
        }
    }
}
