namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Тип скидки/наценки.
    /// </summary>
    public enum ModifierTypeEnum
    {
        Discount,
        Modifier
    }
}
