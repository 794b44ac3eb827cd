using DradaRex.Constants.Enums;

internal class dyfmni : dyfmnl
{
    public decimal Remainder
    {
        get { return remainder; }
        set { remainder = value; }
    }

    private decimal remainder;
}
