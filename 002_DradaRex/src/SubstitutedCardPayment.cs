/// <summary>Сведения об оплате картой, которыми шаг оплаты заменяет свою оплату (CheckPositionStep.SubstitutedPayment)</summary>
internal class SubstitutedCardPayment
{
}
