namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Вид модификатора чека (скидка или наценка)
    /// </summary>
    public enum ModifierTypeEnum
    {
        Discount = 0,
        Markup = 1,
        Modifier = Markup,
        Charge = Markup,
        Minus = Discount,
        Plus = Markup
    }
}
