/*
 * Root of the print-command classes, holding a byte code, a cheque kind and a parent command.
 */
using DradaRex.Constants.Enums;

internal abstract class PrintCommand
{
    public byte Code { get; set; }
    public DocumentRegisterKind ChequeType { get; set; }
    public PrintCommand Parent { get; set; }
}
