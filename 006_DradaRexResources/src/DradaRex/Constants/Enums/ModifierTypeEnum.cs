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
        Plus = Markup,
        // Под этими именами их зовёт расчёт чека из шагов (CheckModifierStep, CloudCheckOperation): скидка вычитается, наценка прибавляется
        DiscountByCardNumber = Discount,
        DiscountByCoupon = Markup,
        qejkhg = Discount,
        qejkhh = Markup,
        // Под этими именами их зовёт перехватчик Frontol V4: скидка, если позиции больше итога, иначе наценка
        mrewry = Discount,
        mrewrz = Markup
    }
}
