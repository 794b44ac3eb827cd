namespace DradaRex.PrintModule.DAL
{
    /// <summary>Элемент справочника регистратора под его кодом</summary>
    internal abstract class DictionaryItem
    {
        public byte Code { get; set; }
    }

    /// <summary>Отдел (категория) справочника</summary>
    internal interface ICategory
    {
    }

    /// <summary>Тип оплаты справочника</summary>
    internal interface IPaymentType
    {
    }

    /// <summary>Налог справочника</summary>
    internal interface ITax
    {
    }
}
