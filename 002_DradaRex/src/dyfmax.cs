/// <summary>Сведения об оплате картой, которыми шаг оплаты заменяет свою оплату (dyfmnh.SubstitutedPayment)</summary>
internal class dyfmax
{
}
