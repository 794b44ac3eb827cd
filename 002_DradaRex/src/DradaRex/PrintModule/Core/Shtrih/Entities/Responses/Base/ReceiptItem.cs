using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Entities.Responses.Base
{
    /// <summary>Элемент чека, собранный перехватчиком общего состояния</summary>
    internal abstract class ReceiptItem
    {
        public OperationTypeEnum OperationType { get; set; }
    }
}
