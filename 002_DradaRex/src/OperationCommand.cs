/*
 * Abstract base that adds an operation type to print commands such as LineCommand.
 */
using System.Diagnostics.CodeAnalysis;
using DradaRex.Constants.Enums;

internal abstract class OperationCommand : PrintCommand
{
    public OperationTypeEnum OperationType { get; set; }
}
