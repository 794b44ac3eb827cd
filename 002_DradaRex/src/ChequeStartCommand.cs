using DradaRex.Constants.Enums;

/// <summary>
/// Начало нового чека в чековой ленте.
/// </summary>
internal class ChequeStartCommand : OperationCommand
{
}
