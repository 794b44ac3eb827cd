using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Attributes
{
    /// <summary>
    /// Атрибут команды ККМ (<see cref="Commands.KKM.BaseKKMCommand"/>): по нему фабрика команд находит её по коду.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class InterceptorInfoAttribute : CommandAttribute
    {
        public InterceptorInfoAttribute(ushort code, string name, InterceptorType interceptorType, string version)
            : base(code, name, interceptorType, version)
        {
        }
    }
}
