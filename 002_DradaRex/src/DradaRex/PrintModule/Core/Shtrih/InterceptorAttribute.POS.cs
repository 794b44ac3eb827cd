/*
 * Declares an attribute for classes only; it takes an interceptor type and passes it unchanged to
 * InterceptorAttribute, adding no state of its own.
 */
using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>Перехватчик POS-программы (<see cref="InterceptorAttribute"/>) под именем перехватчиков MasterPOS</summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class InterceptorTypeAttribute : InterceptorAttribute
    {
        public InterceptorTypeAttribute(InterceptorType interceptorType)
            : base(interceptorType)
        {
        }
    }
}
