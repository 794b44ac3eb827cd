/*
 * Printer error exception that carries only a message, with no inner exception.
 */
using System;

namespace DradaRex.PrintModule.Devices.Exceptions
{
    /// <summary>Ошибка принтера</summary>
    internal class PrinterException : Exception
    {
        public PrinterException(string message)
            : base(message)
        {
        }
    }
}
