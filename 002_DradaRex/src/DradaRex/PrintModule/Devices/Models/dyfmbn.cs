namespace DradaRex.PrintModule.Devices.Models
{
    /// <summary>Сведения о покупателе в чеке</summary>
    internal abstract class dyfmbn
    {
    }

    /// <summary>Контакт покупателя (телефон или адрес почты)</summary>
    internal class dyfmbg : dyfmbn
    {
        public string umisfi { get; set; }
    }

    /// <summary>Код покупателя</summary>
    internal class dyfmbh : dyfmbn
    {
        public string sllcnu { get; set; }
    }
}
