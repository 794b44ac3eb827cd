namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Вид налога
    /// </summary>
    public enum TaxTypeEnum
    {
        /// <summary>НДС</summary>
        Vat = 100
    }
}
