/*
 * Discount or coupon step of a check whose DiscriminativeSum turns the stored Sum into a signed
 * amount, using whether the step applies to an item and which modifier type it has.
 */
using System;
using DradaRex.Constants.Enums;

internal class CheckModifierStep : CheckSumStep
{
    public ModifierTypeEnum Type
    {
        get { return type; }
        set { type = value; }
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public bool IsItemModifier
    {
        get { return isItemModifier; }
        set { isItemModifier = value; }
    }

    /// <summary>
    /// Sum is negated once for an item modifier and once for a card-number discount. With Sum 10
    /// the result is -10 for an item coupon, 10 for an item card discount, 10 for a check-level
    /// coupon and -10 for a check-level card discount.
    /// </summary>
    public override decimal DiscriminativeSum
    {
        get
        {
            var result = Sum;

            if (IsItemModifier)
            {
                result *= -1;
            }

            switch (Type)
            {
                case ModifierTypeEnum.DiscountByCardNumber:
                    result *= -1;
                    break;
                case ModifierTypeEnum.DiscountByCoupon:
                    break;
                // Every other type, including plain Discount and Markup, throws.
                default: throw new ArgumentOutOfRangeException();
            }

            return result;
        }
    }

    private ModifierTypeEnum type;

    private string name;

    private bool isItemModifier;
}
