using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;

internal class dyfmno : dyfmnn
{
    public dyfmno(dyfmbf context) : base(context)
    {
    }

    public override void AddStep(dyfmnl step)
    {
        Steps.AddLast(step);
    }

    public override void ClearSteps()
    {
        this.Steps.Clear();
    }

    public override dyfmog Calculate(dyfmnj receipt)
    {
        var result = new dyfmog
        {
            OperationType = receipt.OperationType,
            OperationTypeName = this.Context.Feature.PrintModule.PrintType.Name,
            Id = GenerateId(),
            Steps = new List<dyfmol>(10),
            ModificatorsPayments = new List<dyfmoe>(4),
            CalculateDateTime = System.DateTime.Now
        };

        foreach (var step in System.Linq.Enumerable.OfType<dyfmnh>(this.Steps))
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

    private System.Collections.Generic.List<dyfmof> CreateReceiptTaxes(System.Collections.Generic.LinkedList<dyfmnl> items, dyfmnj receipt)
    {
        if (dyfmlm.RemoveNotBreakables(receipt.Items).Any(candidate => nmdmji.Has(candidate.Tax)))
        {
            return dyfmlm.RemoveNotBreakables(receipt.Items)
                .Select(item => CreateItemTax(item))
                .Where(candidate => nmdmji.Has(candidate))
                .ToList();
        }

        var discountSumWithoutItemsSum = items.OfType<dyfmnh>().Sum(step => step.Sum) +
                                         items.OfType<dyfmnk>().Sum(step => step.Type != ModifierTypeEnum.DiscountByCardNumber ? step.Sum : -step.Sum) +
                                         receipt.DiscountSum;
        return CreateReceiptTaxesBySpecifiedSaleSum(discountSumWithoutItemsSum, receipt.Items);
    }

    private dyfmol CreateStep(dyfmnh stepData)
    {
        var result = new dyfmol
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

    private dyfmoi[] CreateModifiers(dyfmnj receipt)
    {
        var modifiers = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OfType<dyfmnk>(this.Steps));

        if (nmdmji.Has(receipt.SubtractiveModifier))
        {
            modifiers.Add(receipt.SubtractiveModifier);
        }

        return modifiers.Select(modifier => ConvertModifier(modifier)).ToArray();
    }

    private dyfmoi ConvertModifier(dyfmnk modifier)
    {
        var result = CreateModifier(modifier.Type);
        result.IsItemModifier = modifier.IsItemModifier;
        result.Sum = modifier.Sum;
        result.Taxes = CreateReceiptTaxesBySpecifiedTaxRate(modifier.Items);

        return result;
    }

    private dyfmof CreateItemTax(dyfmcw item)
    {
        return CreateTaxesBySpecifiedTaxRate(item.Tax.Rate, item.TotalItemSum);
    }
}
