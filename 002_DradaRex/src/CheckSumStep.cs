/*
 * Base of check steps with a money sum and tax items. DiscriminativeSum returns Sum unless a
 * subclass, such as the modifier step, overrides it.
 */
using DradaRex.Constants.Enums;

internal abstract class CheckSumStep : CheckStep
{
    public decimal Sum
    {
        get { return sum; }
        set { sum = value; }
    }

    public virtual decimal DiscriminativeSum
    {
        get { return Sum; }
    }

    public ReceiptLineTax[] Items
    {
        get { return items; }
        set { items = value; }
    }

    private decimal sum;

    private ReceiptLineTax[] items;
}
