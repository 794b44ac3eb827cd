namespace DradaRex.PrintModule.Devices.Models
{
    /// <summary>Сведения о покупателе в чеке</summary>
    internal abstract class ReceiptCustomerData
    {
    }

    /// <summary>Контакт покупателя (телефон или адрес почты)</summary>
    internal class ReceiptCustomerContact : ReceiptCustomerData
    {
        public string PhoneOrEmail { get; set; }
    }

    /// <summary>Код покупателя</summary>
    internal class ReceiptCustomerCode : ReceiptCustomerData
    {
        public string BuyerCode { get; set; }
    }
}
