namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Оператор фискальных данных
    /// </summary>
    public enum OfdEnum
    {
        Other = 0,
        GoFiscal
    }
}
