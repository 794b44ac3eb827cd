using DradaRex.Constants.Enums;

/// <summary>
/// Печатная форма наименования
/// </summary>
internal class NameCommand : OperationCommand
{
    public FnPaymentRequisiteTag Modifier { get; set; }
}
