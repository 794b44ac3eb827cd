using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Перехватчик POS-программы: реестр перехватчиков создаёт его для касс с этим типом перехватчика.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class InterceptorAttribute : Attribute
    {
        public InterceptorAttribute(InterceptorType interceptorType)
        {
            InterceptorType = interceptorType;
        }

        public InterceptorType InterceptorType { get; private set; }
    }
}
