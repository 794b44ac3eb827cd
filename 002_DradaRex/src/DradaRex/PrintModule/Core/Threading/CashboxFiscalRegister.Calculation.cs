using System;
using System.Collections.Generic;
using DradaRex.Constants.Enums;

/// <summary>ФР кассы, как его видит расчёт чека из шагов (CheckCalculatorBase): виды оплаты и возможности кассы</summary>
internal partial class CashboxFiscalRegister
{
    private CashboxFeature feature;

    /// <summary>Вид оплаты облака по номеру вида оплаты ФР</summary>
    public Dictionary<byte, PaymentTypeEnum> PaymentTypesMap
    {
        get { return feobdi.PaymentTypesMap; }
    }

    /// <summary>Возможности кассы</summary>
    public CashboxFeature Feature
    {
        get { return feature ?? (feature = new CashboxFeature(this)); }
    }

    /// <summary>Возможности кассы: усечение длинных названий, модуль печати</summary>
    internal class CashboxFeature
    {
        public CashboxFeature(CashboxFiscalRegister kkt)
        {
            TruncateLongNames = true;
            PrintModule = new PrintModuleFeature(kkt);
        }

        /// <summary>Названия длиннее 255 знаков усекаются (облако их не принимает)</summary>
        public bool TruncateLongNames { get; set; }

        public PrintModuleFeature PrintModule { get; private set; }
    }

    /// <summary>Модуль печати кассы: вид ФР, которым он печатает (его тип)</summary>
    internal class PrintModuleFeature
    {
        public PrintModuleFeature(CashboxFiscalRegister kkt)
        {
            PrintType = kkt.GetType();
        }

        public Type PrintType { get; private set; }
    }
}
