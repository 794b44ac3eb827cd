/*
 * Turns the collected check steps and the closing receipt step into one CalculatedCheckRequest.
 * Steps are kept in the base class's linked list in the order they were added. Calculate reads
 * that list several times: for position steps, for modifiers, and for the receipt tax base.
 * Payments come from the receipt's substituted payments and the context's payment type map, and
 * errors come out as CheckCalculationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;

internal class CheckCalculator : CheckCalculatorBase
{
    public CheckCalculator(CashboxFiscalRegister context) : base(context)
    {
    }

    public override void AddStep(CheckStep step)
    {
        Steps.AddLast(step);
    }

    public override void ClearSteps()
    {
        this.Steps.Clear();
    }

    /// <summary>
    /// Each call gets a new GUID id and the current local time. Calling it twice on the same steps
    /// gives two different requests.
    /// </summary>
    public override CalculatedCheckRequest Calculate(CheckCloseStep receipt)
    {
        var result = new CalculatedCheckRequest
        {
            OperationType = receipt.OperationType,
            OperationTypeName = this.Context.Feature.PrintModule.PrintType.Name,
            Id = GenerateId(),
            Steps = new List<CalculatedCheckStep>(10),
            ModificatorsPayments = new List<CalculatedCheckPayment>(4),
            CalculateDateTime = System.DateTime.Now
        };

        // Only position steps become request steps. Modifier steps are handled by CreateModifiers.
        foreach (var step in System.Linq.Enumerable.OfType<CheckPositionStep>(this.Steps))
        {
            var stepData = CreateStep(step);

            result.Steps.Add(stepData);
        }

        result.Modifiers = CreateModifiers(receipt);
        result.CompanyTaxes = CreateReceiptTaxes(this.Steps, receipt);

        decimal cashSum;

        result.Payments = CreateReceiptPayments(this.Context.PaymentTypesMap, receipt, out cashSum);

        result.DiscountSum = receipt.Sum;
        result.Deposit = receipt.Deposit;

        return result;
    }

    private System.Collections.Generic.List<CalculatedCheckTax> CreateReceiptTaxes(System.Collections.Generic.LinkedList<CheckStep> items, CheckCloseStep receipt)
    {
        // When the receipt has items with a tax, each such item gives its own VAT entry and is not
        // grouped. Only otherwise is the tax derived from the summed sale amount.
        if (BreakableTaxFilter.RemoveNotBreakables(receipt.Items).Any(candidate => NullOrEmptyExtensions.Has(candidate.Tax)))
        {
            return BreakableTaxFilter.RemoveNotBreakables(receipt.Items)
                .Where(item => NullOrEmptyExtensions.Has(item.Tax))
                .Select(item => CreateItemTax(item))
                .Where(candidate => NullOrEmptyExtensions.Has(candidate))
                .ToList();
        }

        // Modifier sums are added, except card-number discounts, which are subtracted. Positions
        // of 100 and 50, a coupon of 10, a card discount of 5 and a receipt DiscountSum of 0 give
        // 155.
        var discountSumWithoutItemsSum = items.OfType<CheckPositionStep>().Sum(step => step.Sum) +
                                         items.OfType<CheckModifierStep>().Sum(step => step.Type != ModifierTypeEnum.DiscountByCardNumber ? step.Sum : -step.Sum) +
                                         receipt.DiscountSum;
        return CreateReceiptTaxesBySpecifiedSaleSum(discountSumWithoutItemsSum, receipt.Items);
    }

    /// <summary>
    /// The step Sum is Sum minus Change. For example, 100 received with 20 change gives Sum 80 and
    /// Discount 20.
    /// </summary>
    private CalculatedCheckStep CreateStep(CheckPositionStep stepData)
    {
        var result = new CalculatedCheckStep
        {
            Name = GetValidOperationName(stepData.Operation),
            Commission = stepData.Commission,
            Sum = stepData.Sum - stepData.Change,
            TotalSum = stepData.TotalSum,
            OperationType = stepData.PaymentType.Id,
            Taxes = CreateCalculationTaxesBySpecifiedTaxRate(stepData),
            Discount = stepData.Change,
            Received = stepData.Received,
            CardCompanyName = stepData.CardCompanyName,
            SubstitutedPayment = stepData.SubstitutedPayment
        };

        return result;
    }

    private CalculatedCheckModifier[] CreateModifiers(CheckCloseStep receipt)
    {
        var modifiers = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<CheckModifierStep>(this.Steps));

        // The subtractive modifier is appended after all modifier steps.
        if (NullOrEmptyExtensions.Has(receipt.SubtractiveModifier))
        {
            modifiers.Add(receipt.SubtractiveModifier);
        }

        return modifiers.Select(modifier => ConvertModifier(modifier)).ToArray();
    }

    private CalculatedCheckModifier ConvertModifier(CheckModifierStep modifier)
    {
        // CreateModifier throws for any type other than card-number or coupon discounts, which
        // stops the whole calculation.
        var result = CreateModifier(modifier.Type);
        result.IsItemModifier = modifier.IsItemModifier;
        result.Sum = modifier.Sum;
        result.Taxes = CreateReceiptTaxesBySpecifiedTaxRate(modifier.Items);

        return result;
    }

    private CalculatedCheckTax CreateItemTax(ReceiptLineTax item)
    {
        return CreateTaxesBySpecifiedTaxRate(item.Tax.Rate, item.TotalItemSum);
    }
}
