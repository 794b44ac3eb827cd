/*
 * Position step of a check: on top of Sum and tax items from CheckSumStep it stores a total sum, a
 * commission, a payment type, an operation text, whether income substituted it, the change, the
 * received amount, a card company name and a substituted card payment. Each property reads and
 * writes its own private field with no checks. Keeping Sum, TotalSum, Received and Change
 * consistent is left to whoever fills the step.
 */
using DradaRex.Constants.Enums;

internal class CheckPositionStep : CheckSumStep
{
    public decimal TotalSum
    {
        get { return totalSum; }
        set { totalSum = value; }
    }

    public decimal Commission
    {
        get { return commission; }
        set { commission = value; }
    }

    public dyfmem PaymentType
    {
        get { return paymentType; }
        set { paymentType = value; }
    }

    public string Operation
    {
        get { return operation; }
        set { operation = value; }
    }

    public bool SubstitutedByIncome
    {
        get { return substitutedByIncome; }
        set { substitutedByIncome = value; }
    }

    public decimal Change
    {
        get { return change; }
        set { change = value; }
    }

    /// <summary>
    /// Nullable, so an amount that was never set stays distinct from a received zero.
    /// </summary>
    public decimal? Received
    {
        get { return received; }
        set { received = value; }
    }

    public string CardCompanyName
    {
        get { return cardCompanyName; }
        set { cardCompanyName = value; }
    }

    public SubstitutedCardPayment SubstitutedPayment
    {
        get { return substitutedPayment; }
        set { substitutedPayment = value; }
    }

    private decimal totalSum;

    private decimal commission;

    private dyfmem paymentType;

    private string operation;

    private bool substitutedByIncome;

    private decimal change;

    private decimal? received;

    private string cardCompanyName;

    private SubstitutedCardPayment substitutedPayment;
}
