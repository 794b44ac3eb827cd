/*
 * Runs an action, and if it throws an S, throws instead the exception that exStroboscope builds
 * from it; any other exception passes through unchanged.
 */
using System;

using DradaRex.Utils.Trivial;

namespace DradaRex.Utils.MyAttributes
{
    static partial class ExceptionThrower
    {
        internal static void ThrowCorruptedException<S, E>(Action myAction, Func<S, E> exStroboscope)
            where S : HowdyheyException
            where E : Exception
        {
            try
            {
                myAction();
            }
            catch (S ex)
            {
                throw exStroboscope(ex);
            }
        }
    }
}
