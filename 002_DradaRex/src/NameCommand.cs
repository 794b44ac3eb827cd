using DradaRex.Constants.Enums;

/// <summary>
/// Печатная форма наименования
/// </summary>
internal class NameCommand : OperationCommand
{
    public dyfmel Modifier { get; set; }
}
