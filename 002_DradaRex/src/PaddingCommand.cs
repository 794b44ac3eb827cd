using DradaRex.Constants.Enums;

/// <summary>
/// Отступ команд.
/// </summary>
internal class PaddingCommand : OperationCommand
{
    public FnTag Payment { get; set; }
}
