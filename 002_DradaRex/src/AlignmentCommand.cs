using DradaRex.Constants.Enums;

/// <summary>
/// Команда выравнивания.
/// </summary>
internal class AlignmentCommand : OperationCommand
{
    public FnTag Payment { get; set; }
}
