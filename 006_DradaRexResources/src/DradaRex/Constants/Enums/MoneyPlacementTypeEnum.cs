namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Тип денежной операции: внесение или изъятие
    /// </summary>
    public enum MoneyPlacementTypeEnum
    {
        Deposit = 0,
        Withdrawal = 1,
        Server = 2,

        Contribution = Deposit
    }
}
