using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// Атрибут встроенной команды ФР (запросы состояния и отчёты).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class FrInfoAttribute : CommandAttribute
    {
        public FrInfoAttribute(ushort code, string name, InterceptorType interceptorType, string version)
            : base(code, name, interceptorType, version)
        {
        }
    }
}
