using System;
using DradaRex.Resources.Customize;
using DradaRex.Utils.Trivial;

namespace DradaRex.Utils.MyAttributes
{
    static class ExceptionFactory
    {
        internal static void Extort<T>(object anyObject, string message = null)
            where T : HowdyheyException, IFallbackProcedure
        {
            if (anyObject.IsNull())
            {
                if (typeof(T).Is<MissingValueException>())
                {
                    anyObject = string.Empty;
                }
                else if (typeof(T).Is<InvalidNumberException>())
                {
                    anyObject = (int)0;
                }
            }
            throw (T)Activator.CreateInstance(typeof(T), message, anyObject);
        }
    }
}
