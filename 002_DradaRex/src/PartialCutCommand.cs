using DradaRex.Constants.Enums;

/// <summary>
/// Частичная обрезка бумаги.
/// </summary>
internal class PartialCutCommand : OperationCommand
{
}
