using DradaRex.Constants.Enums;

internal class dyfmnj : dyfmnm
{
    public decimal Deposit
    {
        get { return deposit; }
        set { deposit = value; }
    }

    public dyfmcv[] SubstitutedPayments
    {
        get { return substitutedPayments; }
        set { substitutedPayments = value; }
    }

    public ModifierTypeEnum? DiscountType
    {
        get { return discountType; }
        set { discountType = value; }
    }

    public decimal DiscountSum
    {
        get { return discountSum; }
        set { discountSum = value; }
    }

    public decimal AdditionSum
    {
        get { return additionSum; }
        set { additionSum = value; }
    }

    public string AssociationCode
    {
        get { return associationCode; }
        set { associationCode = value; }
    }

    public dyfmnk SubtractiveModifier
    {
        get { return subtractiveModifier; }
        set { subtractiveModifier = value; }
    }

    private decimal deposit;

    private dyfmcv[] substitutedPayments;

    private ModifierTypeEnum? discountType;

    private decimal discountSum;

    private decimal additionSum;

    private string associationCode;

    private dyfmnk subtractiveModifier;
}
