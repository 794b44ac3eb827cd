using DradaRex.Constants.Enums;

/// <summary>
/// Отступ команд.
/// </summary>
internal class PaddingCommand : OperationCommand
{
    public dyfmep Payment { get; set; }
}
