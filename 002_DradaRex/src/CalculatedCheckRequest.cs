/*
 * Defines the check payload sent to the cloud, as filled by CheckCalculator.Calculate. Position
 * steps become CalculatedCheckStep items. Modifier steps and the receipt's subtractive modifier
 * become CalculatedCheckModifier subclasses. Per-rate VAT entries appear both per step and for the
 * whole receipt. Payments are summed per cloud payment type.
 */
using System;
using System.Collections.Generic;
using DradaRex.Constants.Enums;

/// <summary>Чек, рассчитанный из шагов (CheckCalculatorBase), для облака (api/check)</summary>
internal class CalculatedCheckRequest
{
    public OperationTypeEnum OperationType { get; set; }

    public string OperationTypeName { get; set; }

    public string Id { get; set; }

    /// <summary>
    /// One entry per CheckPositionStep, in the order the steps were added.
    /// </summary>
    public List<CalculatedCheckStep> Steps { get; set; }

    /// <summary>
    /// Item modifiers come first, then the receipt's subtractive modifier, if it has one.
    /// </summary>
    public CalculatedCheckModifier[] Modifiers { get; set; }

    public List<CalculatedCheckTax> CompanyTaxes { get; set; }

    /// <summary>
    /// Holds at most one entry per PaymentTypeEnum value, because CreateReceiptPayments groups the
    /// entries by type.
    /// </summary>
    public List<CalculatedCheckPayment> Payments { get; set; }

    /// <summary>
    /// CheckCalculator creates this list empty and does not fill it.
    /// </summary>
    public List<CalculatedCheckPayment> ModificatorsPayments { get; set; }

    public decimal DiscountSum { get; set; }

    public decimal Deposit { get; set; }

    /// <summary>
    /// Local machine time taken when Calculate runs.
    /// </summary>
    public DateTime CalculateDateTime { get; set; }

    /// <summary>Начало чека</summary>
    public DateTime jejbml { get; set; }

    /// <summary>Покупатель (его код)</summary>
    public string jejbmn { get; set; }

    /// <summary>Контакт покупателя</summary>
    public string jejbmo { get; set; }
}

/// <summary>Шаг чека: операция с оплатой</summary>
internal class CalculatedCheckStep
{
    public string Name { get; set; }

    public decimal Commission { get; set; }

    /// <summary>
    /// Holds the step sum minus its change. The change itself goes to Discount.
    /// </summary>
    public decimal Sum { get; set; }

    public decimal TotalSum { get; set; }

    /// <summary>Вид оплаты ФР</summary>
    public int OperationType { get; set; }

    public List<CalculatedCheckTax> Taxes { get; set; }

    public decimal Discount { get; set; }

    public decimal? Received { get; set; }

    public string CardCompanyName { get; set; }

    public SubstitutedCardPayment SubstitutedPayment { get; set; }
}

/// <summary>Оплата чека видом оплаты облака</summary>
internal class CalculatedCheckPayment
{
    /// <summary>
    /// Sum and type are fixed here. Merging payments builds new objects instead of changing these.
    /// </summary>
    public CalculatedCheckPayment(decimal sum, PaymentTypeEnum type)
    {
        Sum = sum;
        Type = type;
    }

    public decimal Sum { get; private set; }

    public PaymentTypeEnum Type { get; private set; }
}

/// <summary>Налог чека по ставке</summary>
internal class CalculatedCheckTax
{
    public TaxTypeEnum TaxType { get; set; }

    public decimal Percent { get; set; }

    /// <summary>
    /// Rounded to two decimals, away from zero. Zero-rate taxes never produce an entry.
    /// </summary>
    public decimal TaxSum { get; set; }
}

/// <summary>Скидка или наценка чека с кодом акции</summary>
internal abstract class CalculatedCheckModifier
{
    /// <summary>
    /// Set by CheckCalculatorBase.CreateModifier from the modifier type.
    /// </summary>
    public string Code { get; set; }

    public bool IsItemModifier { get; set; }

    public decimal Sum { get; set; }

    public List<CalculatedCheckTax> Taxes { get; set; }
}

/// <summary>Скидка по дисконтной карте</summary>
internal class DiscountCardModifier : CalculatedCheckModifier
{
}

/// <summary>Скидка по купону</summary>
internal class CouponModifier : CalculatedCheckModifier
{
}
