/*
 * Payment kinds numbered from Cash = 0 in declaration order, so inserting or reordering members
 * shifts every later value.
 */
namespace DradaRex.Constants.Enums
{
    /// <summary>
    /// Тип оплаты
    /// </summary>
    public enum PaymentTypeEnum
    {
        Cash = 0,
        Card,
        Credit,
        Tare,
        Mobile,
        Other,
        Prepayment,
        Advance,
        Provision,
        PaymentWithProvision,
        WithCash,
        CardPayment,
        CryptoCurrency
    }
}
