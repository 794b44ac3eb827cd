/*
 * Three sealed HowdyheyException kinds that also carry the IFallbackProcedure marker; each only
 * forwards its message and object to the base constructor.
 */
namespace DradaRex.Utils.Trivial
{
    // Создаются через Activator (ExceptionFactory.Extort), поэтому конструкторы открыты.
    sealed class MissingValueException : HowdyheyException, IFallbackProcedure
    {
        /// <summary>
        /// Reflective creation must pass a string and then an object to match this signature.
        /// </summary>
        public MissingValueException(string message, object myObject)
            : base(message, myObject)
        {
        }
    }

    sealed class InvalidNumberException : HowdyheyException, IFallbackProcedure
    {
        public InvalidNumberException(string message, object myObject)
            : base(message, myObject)
        {
        }
    }

    sealed class InvalidTextException : HowdyheyException, IFallbackProcedure
    {
        public InvalidTextException(string message, object myObject)
            : base(message, myObject)
        {
        }
    }
}
