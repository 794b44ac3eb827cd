namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Тип операции чека. Синонимы (продажа/приход, покупка/расход, возвраты) имеют одно значение:
    /// итоги смены сопоставляются по числовому значению типа.
    /// </summary>
    public enum OperationTypeEnum
    {
        Sell = 0,
        Buy = 1,
        ReturnSell = 2,
        ReturnBuy = 3,
        Contribution = 4,
        Withdrawal = 5,

        Sale = Sell,
        Income = Sell,
        Purchase = Buy,
        Outcome = Buy,
        Expense = Buy,
        Return = ReturnSell,
        SellReturn = ReturnSell,
        Refund = ReturnSell,
        IncomeReturn = ReturnSell,
        BuyReturn = ReturnBuy,
        Recece = ReturnBuy,
        ExpenseReturn = ReturnBuy
    }
}
