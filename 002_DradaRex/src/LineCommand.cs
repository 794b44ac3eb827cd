/*
 * A print operation for one line that also carries its modifier type.
 */
using DradaRex.Constants.Enums;

/// <summary>
/// Строка
/// </summary>
internal class LineCommand : OperationCommand
{
    public ModifierTypeEnum ModifierType { get; set; }
}
