using System;

namespace DradaRex.Utils.Trivial
{
    abstract class HowdyheyException : Exception
    {
        object myObject;
        internal object MyObject
        {
            get { return myObject; }
            set { myObject = value; }
        }
        protected HowdyheyException(string message, object myObject)
            : base(message)
        {
            MyObject = myObject;

        }
        protected HowdyheyException(string message, object myObject, Exception inner)
            : base(message, inner)
        {
            MyObject = myObject;
        }
    }

    sealed class SystemException : HowdyheyException, IFallbackProcedure
    {
        internal SystemException(string message, object myObject = null)
            : base(message, myObject)
        {
        }
    }
}
