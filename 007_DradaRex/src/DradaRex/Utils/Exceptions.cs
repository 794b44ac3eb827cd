/*
 * Three internal exception types; the two casting ones pass their text to Exception as the
 * message, and the enumeration one carries none.
 */
using System;

namespace DradaRex.Utils
{
    internal class EndOfEnumerationException : Exception
    {
        internal EndOfEnumerationException()
        {
        }
    }

    internal class BooleanCastExeption : Exception
    {
        internal BooleanCastExeption(string value) : base(value)
        {
        }
    }

    internal class CastExeption : Exception
    {
        internal CastExeption(string value) : base(value)
        {
        }
    }
}
