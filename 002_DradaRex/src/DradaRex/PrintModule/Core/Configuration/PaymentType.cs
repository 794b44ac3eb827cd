using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Configuration
{
    /// <summary>
    /// Вид оплаты: сравнивается по виду налога (<see cref="PaymentTypeEqualityComparer"/>).
    /// </summary>
    internal class PaymentType
    {
        public TaxTypeEnum NdsType { get; set; }
    }
}
