using DradaRex.Constants.Enums;

/// <summary>
/// Отрезка текущего чека.
/// </summary>
internal class CutCommand : OperationCommand
{
}
