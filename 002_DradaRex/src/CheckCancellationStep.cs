/*
 * Cancellation step of a check: adds a decimal Remainder to CheckStep's operation type.
 */
using DradaRex.Constants.Enums;

internal class CheckCancellationStep : CheckStep
{
    public decimal Remainder
    {
        get { return remainder; }
        set { remainder = value; }
    }

    private decimal remainder;
}
