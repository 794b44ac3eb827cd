/*
 * Exception type carrying only a message; its constructor is internal to the assembly.
 */
using System;

namespace DradaRex.Utils.Collections
{
    internal class KeyValueParameterNotInMapException : Exception
    {
        internal KeyValueParameterNotInMapException(string message) : base(message)
        {
        }
    }
}
