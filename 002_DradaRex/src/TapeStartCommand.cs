using DradaRex.Constants.Enums;

/// <summary>
/// Начало новой чековой ленты.
/// </summary>
internal class TapeStartCommand : OperationCommand
{
    public dyfmem ChequeItem { get; set; }
}
