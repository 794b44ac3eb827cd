using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;

using nmdmfq = DradaRex.GlobalResources.dyfmmw;

internal abstract class dyfmnn
{
    protected const byte CashPaymentTypeId = 1;

    protected dyfmnn(dyfmbf context)
    {
        this.context = context;
        steps = new System.Collections.Generic.LinkedList<dyfmnl>();
    }

    protected dyfmbf Context
    {
        get { return context; }
    }

    public LinkedList<dyfmnl> Steps
    {
        get { return steps; }
    }

    public abstract void AddStep(dyfmnl step);

    public abstract void ClearSteps();

    public abstract dyfmog Calculate(dyfmnj receipt);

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

    protected string GetValidName(string name, string defaultName)
    {
        var suitableName = nmdmjt.ValidateName(name);
        if (Context.Feature.TruncateLongNames)
        {
            suitableName = nmdmjt.TruncateSpecifiedLengthFromEnd(suitableName, 255, nmdmfq.PrintModuleStrings_ItemName_TooLong);
        }

        return nmdmjm.SuitableForPrintName(suitableName, defaultName);
    }

    internal virtual dyfmoi CreateModifier(ModifierTypeEnum type)
    {
        switch (type)
        {
            case ModifierTypeEnum.DiscountByCardNumber:
                return new dyfmoj {Code = nmdmjt.PROMO_DICOUNT_CARD};
            case ModifierTypeEnum.DiscountByCoupon:
                return new dyfmok {Code = nmdmjt.PROMO_DICOUNT_COUPON};
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    protected virtual List<dyfmof> CreateCalculationTaxesBySpecifiedTaxRate(dyfmnm calculationStep)
    {
        return CreateCalculationTaxesBySpecifiedTaxRate(calculationStep.Items);
    }

    protected virtual List<dyfmof> CreateCalculationTaxesBySpecifiedTaxRate(
        System.Collections.Generic.IEnumerable<dyfmcw> items)
    {
        return dyfmlm.RemoveNotBreakables(items)
            .Select(item => CreateReceiptTaxesBySpecifiedTaxRate(item))
            .Where(candidate => candidate != null)
            .ToList();
    }

    protected internal virtual List<dyfmof> CreateReceiptTaxesBySpecifiedTaxRate(
        System.Collections.Generic.IEnumerable<dyfmcw> items)
    {
        return dyfmlm.RemoveNotBreakables(items)
            .GroupBy(candidate => candidate.Tax)
            .Select(group => CreateReceiptTaxesBySpecifiedTaxRate(group))
            .Where(candidate => candidate != null)
            .ToList();
    }

    protected internal virtual List<dyfmof> CreateReceiptTaxesBySpecifiedSaleSum(decimal sumWithoutTheFirstOrder,
        System.Collections.Generic.IEnumerable<dyfmcw> items)
    {
        var convertableItems = dyfmlm.RemoveNotBreakables(items).ToList();
        if (nmdmji.IsEmpty(convertableItems))
        {
            return new List<dyfmof>();
        }

        var percentRound = nmdmjs.RoundToCalculate(
            sumWithoutTheFirstOrder /
            (convertableItems.Sum(candidate => candidate.Tax.Rate) / 100M + 1M), 4);

        return convertableItems.Select(candidate => CreateTaxesBySpecifiedTaxRate(
                candidate.Tax.Rate, percentRound * candidate.Tax.Rate / 100M))
            .Where(candidate => candidate != null)
            .ToList();
    }

    protected virtual dyfmof CreateTaxesBySpecifiedTaxRate(decimal taxRate, decimal taxSum)
    {
        if (taxRate == decimal.Zero)
        {
            return null;
        }

        return new dyfmof
        {
            TaxType = TaxTypeEnum.Vat,
            Percent = taxRate,
            TaxSum = System.Math.Round(taxSum, 2, MidpointRounding.AwayFromZero)
        };
    }

    protected virtual List<dyfmoe> CreateReceiptPayments(System.Collections.Generic.Dictionary<byte, PaymentTypeEnum> mapTypeOfPayments,
        dyfmnj receipt, out decimal cashSum)
    {
        var payments = new List<dyfmoe>(4);

        var totalSum = receipt.SubstitutedPayments
            .Where(candidate => candidate.PaymentType.Id != CashPaymentTypeId)
            .Sum(candidate => candidate.Sum);

        cashSum = receipt.SubstitutedPayments
            .Where(candidate => candidate.PaymentType.Id == CashPaymentTypeId)
            .Sum(candidate => candidate.Sum);

        if (totalSum > receipt.Sum)
        {
            Exception(vufrzp.SubstitutedPaymentsSumExceeded);
        }

        if (cashSum > decimal.Zero)
        {
            payments.Add(new dyfmoe(cashSum, PaymentTypeEnum.WithCash));
        }

        foreach (var item in receipt.SubstitutedPayments
                     .Where(candidate => candidate.PaymentType.Id != CashPaymentTypeId)
                     .Where(candidate => candidate.Sum > decimal.Zero))
        {
            if (!mapTypeOfPayments.ContainsKey((byte)item.PaymentType.Id))
            {
                Exception(nmdmfq.PrintModuleStrings_SubstitutedPaymentTypeDoesntExistInMap);
            }

            var paymentType = mapTypeOfPayments[(byte)item.PaymentType.Id];

            payments.Add(new dyfmoe(item.Sum, paymentType));
        }

        payments = payments
            .GroupBy(candidate => candidate.Type)
            .Select(group => new dyfmoe(group.Sum(selector => selector.Sum), group.Key))
            .ToList();

        return payments;
    }

    protected static void Exception(vufrzp exceptionType)
    {
        Exception(exceptionType, exceptionType.Description);
    }

    protected static void Exception(string message)
    {
        Exception(vufrzp.ValidationStage, message);
    }

    protected static void Exception(vufrzp exceptionType, string message)
    {
        throw new dyfmnv(message, exceptionType);
    }

    public void AddStepCardCompanyName(string cardCompanyName)
    {
        var result = Steps.Last.Value as dyfmnh;
        if (result == null)
        {
            return;
        }

        result.CardCompanyName = cardCompanyName;
    }

    public void AddStepCard(dyfmax substitutedPayment)
    {
        var result = Steps.Last.Value as dyfmnh;
        if (result == null)
        {
            return;
        }

        result.SubstitutedPayment = substitutedPayment;
    }

    private dyfmof CreateReceiptTaxesBySpecifiedTaxRate(dyfmcw item)
    {
        return CreateTaxesBySpecifiedTaxRate(item.Tax.Rate,
            item.TotalItemSum);
    }

    private dyfmof CreateReceiptTaxesBySpecifiedTaxRate(System.Linq.IGrouping<dyfmep, dyfmcw> group)
    {
        return CreateTaxesBySpecifiedTaxRate(group.Key.Rate, group.Sum(candidate => candidate.TotalItemSum));
    }

    private readonly dyfmbf context;

    private readonly System.Collections.Generic.LinkedList<dyfmnl> steps;
}
