namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    /// <summary>
    /// Операция ФН: тип открытого чека или закрытие документа.
    /// </summary>
    internal enum OperationCode
    {
        None,
        Sell,
        SellReturn,
        Buy,
        BuyReturn,
        CloseCheck,
        CloseAdvanceCheck
    }
}
