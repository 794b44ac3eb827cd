using DradaRex.Constants.Enums;

internal abstract class dyfmnm : dyfmnl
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

    public dyfmcw[] Items
    {
        get { return items; }
        set { items = value; }
    }

    private decimal sum;

    private dyfmcw[] items;
}
