namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Тип округления суммы чека
    /// </summary>
    public enum RoundTypeEnum
    {
        None = 0,
        Half = 1,

        mrewrq = None,
        mrewrr = Half
    }
}
