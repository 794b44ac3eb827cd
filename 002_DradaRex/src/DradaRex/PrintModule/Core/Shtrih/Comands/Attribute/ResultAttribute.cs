#region usings

using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;

#endregion

namespace DradaRex.PrintModule.Core.Shtrih.Comands.Attribute
{
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class ResultAttribute : System.Attribute
    {
        private readonly InterceptorType _interceptorType;

        public ResultAttribute(InterceptorType interceptorType = InterceptorType.None)
        {
            _interceptorType = interceptorType;
        }

        public InterceptorType interceptorType
        {
            get { return _interceptorType; }
        }
    }
}
