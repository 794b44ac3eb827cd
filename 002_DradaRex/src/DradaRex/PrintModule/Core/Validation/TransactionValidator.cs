using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts.Requests;

namespace DradaRex.PrintModule.Core.Validation
{
    internal static partial class TransactionValidator
    {
        public static void ValidateCreation(UpPosTransactionRequest tr)
        {
        }

        public static void ValidateCreation(TransactionRequest tr, CashboxSettings settings)
        {
            if (settings.Protocol >= OfdProtocolVersion.V202 && Is.HasValue(tr.RegistrationNumber))
                Validate.Assert(Check.That(settings.RegistrationNumber).Matches(tr.RegistrationNumber), ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.That(tr.TotalAmount).IsGreaterThan(decimal.Zero), ApiErrorCode.ValidationError, "");

            CheckItems(tr);
            CheckPayments(tr, settings);
            CheckModifiers(tr);
            CheckTaxes(tr);
            CheckTotalAmount(tr);
        }
        
        private static void CheckItems(TransactionRequest tr)
        {
            Validate.Assert(Check.IsNotEmpty(tr.Items), ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.IsEmpty(tr.Items.Where(i => i.LineTotal < 0)), ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.IsEmpty(tr.Items.Where(i => Is.NullOrEmpty(i.Description) && Is.Null(i.Code))), ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.IsEmpty(tr.Items.Where(i => Is.HasValue(i.Description)
                                                    && i.Description.Length > 255)), ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.IsEmpty(tr.Items.Where(i => i.MeasurementUnit > 16)), ApiErrorCode.ValidationError, "");
        }

        private static void CheckPayments(TransactionRequest tr, CashboxSettings settings)
        {
            var paymentTypes = tr.Payments.Select(i => i.PaymentTypeId).ToList();
            
            if (settings.Protocol >= OfdProtocolVersion.V202)
            {
                Validate.Assert(Check.IsFalse(paymentTypes.Contains(PaymentTypeEnum.Tare)), ApiErrorCode.ValidationError, "");
                Validate.Assert(Check.IsFalse(paymentTypes.Contains(PaymentTypeEnum.Credit)), ApiErrorCode.ValidationError, "");
            }
            else
            {
                Validate.Assert(Check.IsFalse(paymentTypes.Contains(PaymentTypeEnum.Mobile)), ApiErrorCode.ValidationError, "");
            }

            Validate.Assert(Check.IsEmpty(tr.Payments.GroupBy(i => i.PaymentTypeId).Where(i => i.Count() > 1)), ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.IsEmpty(tr.Payments.Where(i => i.Amount < 0)), ApiErrorCode.ValidationError, "");
            
            Validate.Assert(Check.That(tr.TotalAmount).IsEqualTo(tr.Payments.Sum(p => p.Amount) - tr.ChangeAmount), ApiErrorCode.ValidationError, "");
        }

        private static void CheckModifiers(TransactionRequest tr)
        {
            Validate.Assert(Check.IsEmpty(GetModifiers(tr).Where(m => Is.HasValue(m.Description) && m.Description.Length > 255)), ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.IsEmpty(GetModifiers(tr).Where(m => m.LineTotal < 0)), ApiErrorCode.ValidationError, "");
        }

        private static void CheckTaxes(TransactionRequest tr)
        {
            if (Is.HasValue(GetTransactionTaxes(tr)))
                Validate.Assert(Check.IsEmpty(GetItemTaxes(tr)), ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.IsEmpty(GetAllTaxes(tr).Where(t => t.TaxValue < 0)), ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.IsEmpty(GetAllTaxes(tr).Where(t => t.Sum < 0)), ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.IsEmpty(tr.Items.Where(i => Is.HasValue(GetTaxes(i).GroupBy(t => t.TaxType).Where(g => g.Count() > 1)))),
                            ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.IsEmpty(GetModifiers(tr).Where(m => Is.HasValue(GetTaxes(m).GroupBy(t => t.TaxType).Where(g => g.Count() > 1)))),
                            ApiErrorCode.ValidationError, "");

            Validate.Assert(Check.IsEmpty(GetTransactionTaxes(tr).GroupBy(t => t.TaxType).Where(g => g.Count() > 1)), ApiErrorCode.ValidationError, "");

            foreach (var modifier in tr.Modifiers)
            {
                var transactionTaxes = GetTransactionTaxes(tr).ToList();
                var itemTaxes = GetItemTaxes(tr).ToList();
                var modifierTaxes = GetTaxes(modifier).ToList();
                if (Is.NullOrEmpty(transactionTaxes) && Is.NullOrEmpty(itemTaxes))
                    Validate.Assert(Check.That(CollectionHelper.IsSubsetOf(modifierTaxes, transactionTaxes, TaxComparer.Default)),
                                    ApiErrorCode.ValidationError, "");
            }

            foreach (var item in tr.Items)
                Validate.Assert(Check.IsEmpty(EnrichTaxes(item).Where(x => x.Item1.Sum != x.Item2)), ApiErrorCode.ValidationError, "");
        }

        private static void CheckTotalAmount(TransactionRequest tr)
        {
            Validate.Assert(Check.That(tr.TotalAmount).IsEqualTo(GetCalculatedTotalAmount(tr)), ApiErrorCode.ValidationError, "");
        }

        private static decimal GetCalculatedTotalAmount(TransactionRequest tr)
        {
            return tr.Items.Sum(i => GetLineTotal(i)) + tr.Modifiers.Sum(m => GetAbsoluteModifierAmount(m));
        }

        private static decimal GetLineTotal(ItemModel item)
        {
            return item.LineTotal + item.TaxAmount;
        }

        // This amount is used to calculate total amount of transaction, so modifier amount should be negative when modifier is discount
        private static decimal GetAbsoluteModifierAmount(ModifierModel modifier)
        {
            if (Is.Null(modifier))
                return 0;

            var amount = modifier.LineTotal;
            switch (modifier.ModifierType)
            {
                case ModifierTypeEnum.Discount:
                    return -amount;
                case ModifierTypeEnum.Markup:
                    return amount;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static IEnumerable<Tuple<TaxModel, decimal>> EnrichTaxes(IItemModelBase item)
        {
            if (Is.Null(item))
                yield break;

            foreach (var tax in EnrichTaxes(item.LineTotal, item.Taxes))
                yield return tax;
        }

        // Here we calculate taken by including taxes
        private static IEnumerable<Tuple<TaxModel, decimal>> EnrichTaxes(decimal amount, IList<TaxModel> taxes)
        {
            if (Is.NullOrEmpty(taxes))
                yield break;

            var taxPercent = Money.Round(amount / (taxes.Sum(i => i.TaxValue) / 100 + 1), 4);
            foreach (var tax in taxes)
                yield return new Tuple<TaxModel, decimal>(tax, Money.Round(taxPercent * tax.TaxValue / 100, 2));
        }

        private static IEnumerable<TaxModel> GetItemTaxes(TransactionRequest tr)
        {
            foreach (var item in tr.Items)
                foreach (var tax in GetTaxes(item))
                    yield return tax;
        }

        private static IEnumerable<TaxModel> GetTaxes(IItemModelBase item)
        {
            if (item == null)
                yield break;

            foreach (var tax in item.Taxes)
                yield return tax;
        }

        private static IEnumerable<TaxModel> GetTransactionTaxes(TransactionRequest tr)
        {
            if (tr == null || tr.Taxes == null)
                yield break;

            foreach (var tax in tr.Taxes)
                yield return tax;
        }

        private static IEnumerable<ModifierModel> GetModifiers(TransactionRequest tr)
        {
            foreach (var modifier in tr.Modifiers)
                yield return modifier;
        }
    }
}
