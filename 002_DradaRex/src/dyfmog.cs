using System;
using System.Collections.Generic;
using DradaRex.Constants.Enums;

/// <summary>Чек, рассчитанный из шагов (dyfmnn), для облака (api/check)</summary>
internal class dyfmog
{
    public OperationTypeEnum OperationType { get; set; }

    public string OperationTypeName { get; set; }

    public string Id { get; set; }

    public List<dyfmol> Steps { get; set; }

    public dyfmoi[] Modifiers { get; set; }

    public List<dyfmof> CompanyTaxes { get; set; }

    public List<dyfmoe> Payments { get; set; }

    public List<dyfmoe> ModificatorsPayments { get; set; }

    public decimal DiscountSum { get; set; }

    public decimal Deposit { get; set; }

    public DateTime CalculateDateTime { get; set; }

    /// <summary>Начало чека</summary>
    public DateTime jejbml { get; set; }

    /// <summary>Покупатель (его код)</summary>
    public string jejbmn { get; set; }

    /// <summary>Контакт покупателя</summary>
    public string jejbmo { get; set; }
}

/// <summary>Шаг чека: операция с оплатой</summary>
internal class dyfmol
{
    public string Name { get; set; }

    public decimal Commission { get; set; }

    public decimal Sum { get; set; }

    public decimal TotalSum { get; set; }

    /// <summary>Вид оплаты ФР</summary>
    public int OperationType { get; set; }

    public List<dyfmof> Taxes { get; set; }

    public decimal Discount { get; set; }

    public decimal? Received { get; set; }

    public string CardCompanyName { get; set; }

    public dyfmax SubstitutedPayment { get; set; }
}

/// <summary>Оплата чека видом оплаты облака</summary>
internal class dyfmoe
{
    public dyfmoe(decimal sum, PaymentTypeEnum type)
    {
        Sum = sum;
        Type = type;
    }

    public decimal Sum { get; private set; }

    public PaymentTypeEnum Type { get; private set; }
}

/// <summary>Налог чека по ставке</summary>
internal class dyfmof
{
    public TaxTypeEnum TaxType { get; set; }

    public decimal Percent { get; set; }

    public decimal TaxSum { get; set; }
}

/// <summary>Скидка или наценка чека с кодом акции</summary>
internal abstract class dyfmoi
{
    public string Code { get; set; }

    public bool IsItemModifier { get; set; }

    public decimal Sum { get; set; }

    public List<dyfmof> Taxes { get; set; }
}

/// <summary>Скидка по дисконтной карте</summary>
internal class dyfmoj : dyfmoi
{
}

/// <summary>Скидка по купону</summary>
internal class dyfmok : dyfmoi
{
}
