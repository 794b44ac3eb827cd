/*
 * Holds the ordered check steps and the shared ways of turning them into a cloud check request.
 * Subclasses decide how steps are added and how Calculate assembles the request. Tax helpers drop
 * lines without a tax, make a VAT entry for each rate and return null for zero rates, which the
 * callers filter out. Payment building checks substituted payments against the receipt sum and the
 * payment type map. Every failed check goes through the Exception helpers, which throw
 * CheckCalculationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;

using nmdmfq = DradaRex.GlobalResources.CheckCalculationStrings;

internal abstract class CheckCalculatorBase
{
    /// <summary>
    /// Payment type id 1 counts as cash. Such payments go to WithCash and bypass the payment type
    /// map.
    /// </summary>
    protected const byte CashPaymentTypeId = 1;

    protected CheckCalculatorBase(CashboxFiscalRegister context)
    {
        this.context = context;
        // A linked list keeps steps in insertion order, and the AddStep helpers at the end rely on
        // its last node.
        steps = new System.Collections.Generic.LinkedList<CheckStep>();
    }

    protected CashboxFiscalRegister Context
    {
        get { return context; }
    }

    public LinkedList<CheckStep> Steps
    {
        get { return steps; }
    }

    public abstract void AddStep(CheckStep step);

    public abstract void ClearSteps();

    public abstract CalculatedCheckRequest Calculate(CheckCloseStep receipt);

    protected virtual string GenerateId()
    {
        return System.Guid.NewGuid().ToString();
    }

    protected internal virtual string GetValidName(string name)
    {
        return GetValidName(name, string.Empty);
    }

    protected virtual string GetValidOperationName(string name)
    {
        return GetValidName(name, nmdmfq.PrintModuleStrings_Operation_DefaultName);
    }

    /// <summary>
    /// The name goes through nmdmjt.ValidateName. It is cut to 255 characters only when the
    /// feature's TruncateLongNames is on. ValueChoiceHelper.SuitableForPrintName then chooses
    /// between it and defaultName.
    /// </summary>
    protected string GetValidName(string name, string defaultName)
    {
        var suitableName = nmdmjt.ValidateName(name);
        if (Context.Feature.TruncateLongNames)
        {
            suitableName = nmdmjt.TruncateSpecifiedLengthFromEnd(suitableName, 255, nmdmfq.PrintModuleStrings_ItemName_TooLong);
        }

        return ValueChoiceHelper.SuitableForPrintName(suitableName, defaultName);
    }

    /// <summary>
    /// Only these two modifier types map to a cloud modifier. Any other value throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal virtual CalculatedCheckModifier CreateModifier(ModifierTypeEnum type)
    {
        switch (type)
        {
            case ModifierTypeEnum.DiscountByCardNumber:
                return new DiscountCardModifier {Code = nmdmjt.PROMO_DICOUNT_CARD};
            case ModifierTypeEnum.DiscountByCoupon:
                return new CouponModifier {Code = nmdmjt.PROMO_DICOUNT_COUPON};
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    protected virtual List<CalculatedCheckTax> CreateCalculationTaxesBySpecifiedTaxRate(CheckSumStep calculationStep)
    {
        return CreateCalculationTaxesBySpecifiedTaxRate(calculationStep.Items);
    }

    /// <summary>
    /// Gives one entry per line without grouping, so two 20% lines give two 20% entries.
    /// </summary>
    protected virtual List<CalculatedCheckTax> CreateCalculationTaxesBySpecifiedTaxRate(
        System.Collections.Generic.IEnumerable<ReceiptLineTax> items)
    {
        return BreakableTaxFilter.RemoveNotBreakables(items)
            .Select(item => CreateReceiptTaxesBySpecifiedTaxRate(item))
            .Where(candidate => candidate != null)
            .ToList();
    }

    /// <summary>
    /// Lines are grouped by their FnTag and each group's TotalItemSum is summed. Two lines with the
    /// same tag and sums of 30 and 20 give one entry with TaxSum 50.
    /// </summary>
    protected internal virtual List<CalculatedCheckTax> CreateReceiptTaxesBySpecifiedTaxRate(
        System.Collections.Generic.IEnumerable<ReceiptLineTax> items)
    {
        return BreakableTaxFilter.RemoveNotBreakables(items)
            .GroupBy(candidate => candidate.Tax)
            .Select(group => CreateReceiptTaxesBySpecifiedTaxRate(group))
            .Where(candidate => candidate != null)
            .ToList();
    }

    protected internal virtual List<CalculatedCheckTax> CreateReceiptTaxesBySpecifiedSaleSum(decimal sumWithoutTheFirstOrder,
        System.Collections.Generic.IEnumerable<ReceiptLineTax> items)
    {
        var convertableItems = BreakableTaxFilter.RemoveNotBreakables(items).ToList();
        // With no taxed lines there is nothing to split, and an empty list is returned instead of
        // dividing.
        if (NullOrEmptyExtensions.IsEmpty(convertableItems))
        {
            return new List<CalculatedCheckTax>();
        }

        // The sum is divided by one plus the summed rates as a fraction. For 120 and a single 20%
        // rate, 120 / 1.2 = 100, and the entry gets 100 * 20 / 100 = 20.
        var percentRound = ReceiptRounding.RoundToCalculate(
            sumWithoutTheFirstOrder /
            (convertableItems.Sum(candidate => candidate.Tax.Rate) / 100M + 1M), 4);

        return convertableItems.Select(candidate => CreateTaxesBySpecifiedTaxRate(
                candidate.Tax.Rate, percentRound * candidate.Tax.Rate / 100M))
            .Where(candidate => candidate != null)
            .ToList();
    }

    protected virtual CalculatedCheckTax CreateTaxesBySpecifiedTaxRate(decimal taxRate, decimal taxSum)
    {
        // A zero rate returns null, so callers drop it. Otherwise the type is always Vat, and the
        // sum is rounded to two places away from zero, so 12.345 becomes 12.35.
        if (taxRate == decimal.Zero)
        {
            return null;
        }

        return new CalculatedCheckTax
        {
            TaxType = TaxTypeEnum.Vat,
            Percent = taxRate,
            TaxSum = System.Math.Round(taxSum, 2, MidpointRounding.AwayFromZero)
        };
    }

    protected virtual List<CalculatedCheckPayment> CreateReceiptPayments(System.Collections.Generic.Dictionary<byte, PaymentTypeEnum> mapTypeOfPayments,
        CheckCloseStep receipt, out decimal cashSum)
    {
        var payments = new List<CalculatedCheckPayment>(4);

        // Only non-cash substituted payments are checked against the receipt sum. Cash is totalled
        // separately.
        var totalSum = receipt.SubstitutedPayments
            .Where(candidate => candidate.PaymentType.Id != CashPaymentTypeId)
            .Sum(candidate => candidate.Sum);

        cashSum = receipt.SubstitutedPayments
            .Where(candidate => candidate.PaymentType.Id == CashPaymentTypeId)
            .Sum(candidate => candidate.Sum);

        if (totalSum > receipt.Sum)
        {
            Exception(ShtrihReplyCode.SubstitutedPaymentsSumExceeded);
        }

        // Cash of zero or less adds no entry.
        if (cashSum > decimal.Zero)
        {
            payments.Add(new CalculatedCheckPayment(cashSum, PaymentTypeEnum.WithCash));
        }

        foreach (var item in receipt.SubstitutedPayments
                     .Where(candidate => candidate.PaymentType.Id != CashPaymentTypeId)
                     .Where(candidate => candidate.Sum > decimal.Zero))
        {
            // Each non-cash type id must be in the map, or the calculation fails with a validation
            // error.
            if (!mapTypeOfPayments.ContainsKey((byte)item.PaymentType.Id))
            {
                Exception(nmdmfq.PrintModuleStrings_SubstitutedPaymentTypeDoesntExistInMap);
            }

            var paymentType = mapTypeOfPayments[(byte)item.PaymentType.Id];

            payments.Add(new CalculatedCheckPayment(item.Sum, paymentType));
        }

        // Entries of the same cloud type are merged. Cash 50 and two cards of 30 and 20 that map
        // to one type give two entries of 50 each.
        payments = payments
            .GroupBy(candidate => candidate.Type)
            .Select(group => new CalculatedCheckPayment(group.Sum(selector => selector.Sum), group.Key))
            .ToList();

        return payments;
    }

    /// <summary>
    /// These helpers always throw, so code after a call runs only when the check passed.
    /// </summary>
    protected static void Exception(ShtrihReplyCode exceptionType)
    {
        Exception(exceptionType, exceptionType.Description);
    }

    protected static void Exception(string message)
    {
        Exception(ShtrihReplyCode.ValidationStage, message);
    }

    protected static void Exception(ShtrihReplyCode exceptionType, string message)
    {
        throw new CheckCalculationException(message, exceptionType);
    }

    /// <summary>
    /// Expects at least one step, because Steps.Last is null on an empty list. If the last step is
    /// not a position step, the call does nothing.
    /// </summary>
    public void AddStepCardCompanyName(string cardCompanyName)
    {
        var result = Steps.Last.Value as CheckPositionStep;
        if (result == null)
        {
            return;
        }

        result.CardCompanyName = cardCompanyName;
    }

    public void AddStepCard(SubstitutedCardPayment substitutedPayment)
    {
        var result = Steps.Last.Value as CheckPositionStep;
        if (result == null)
        {
            return;
        }

        result.SubstitutedPayment = substitutedPayment;
    }

    private CalculatedCheckTax CreateReceiptTaxesBySpecifiedTaxRate(ReceiptLineTax item)
    {
        return CreateTaxesBySpecifiedTaxRate(item.Tax.Rate,
            item.TotalItemSum);
    }

    private CalculatedCheckTax CreateReceiptTaxesBySpecifiedTaxRate(System.Linq.IGrouping<FnTag, ReceiptLineTax> group)
    {
        return CreateTaxesBySpecifiedTaxRate(group.Key.Rate, group.Sum(candidate => candidate.TotalItemSum));
    }

    private readonly CashboxFiscalRegister context;

    private readonly System.Collections.Generic.LinkedList<CheckStep> steps;
}
