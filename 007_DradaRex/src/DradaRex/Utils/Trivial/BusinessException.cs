using System;
using DradaRex.Resources.Constants;
using DradaRex.Utils.Config;
using DradaRex.Utils.Api;

namespace DradaRex.Utils.Trivial
{
    abstract class BusinessException : HowdyheyException
    {
        protected BusinessException(string message, object myObject)
            : base(message,myObject)
        { }
        protected BusinessException(string message, object myObject, Exception inner)
            : base(message, myObject, inner)
        { }
    }
}
