namespace DradaRex.PrintModule.Devices.Models
{
    /// <summary>Сведения о покупателе в чеке</summary>
    internal abstract class ReceiptCustomerData
    {
    }

    /// <summary>Контакт покупателя (телефон или адрес почты)</summary>
    internal class ReceiptCustomerContact : ReceiptCustomerData
    {
        public string umisfi { get; set; }
    }

    /// <summary>Код покупателя</summary>
    internal class ReceiptCustomerCode : ReceiptCustomerData
    {
        public string sllcnu { get; set; }
    }
}
