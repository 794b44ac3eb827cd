/*
 * Close step of a check: besides the sum and tax items it inherits from CheckSumStep, it holds the
 * deposit, the substituted payments, the discount type, the discount and addition sums, an
 * association code and a linked modifier step. Each member is a plain get/set pair over its own
 * private field, so nothing here checks or derives a value.
 */
using DradaRex.Constants.Enums;

internal class CheckCloseStep : CheckSumStep
{
    public decimal Deposit
    {
        get { return deposit; }
        set { deposit = value; }
    }

    public FiscalReceiptPayment[] SubstitutedPayments
    {
        get { return substitutedPayments; }
        set { substitutedPayments = value; }
    }

    /// <summary>
    /// Nullable: null means no discount type was set, while the sums default to zero.
    /// </summary>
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

    public CheckModifierStep SubtractiveModifier
    {
        get { return subtractiveModifier; }
        set { subtractiveModifier = value; }
    }

    private decimal deposit;

    private FiscalReceiptPayment[] substitutedPayments;

    private ModifierTypeEnum? discountType;

    private decimal discountSum;

    private decimal additionSum;

    private string associationCode;

    private CheckModifierStep subtractiveModifier;
}
