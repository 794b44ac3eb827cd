using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Modes
{
    /// <summary>
    /// Запрос режима: код команды, её имя, перехватчик и версия протокола, с которой она есть.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    internal sealed class JsonRequestAttribute : Attribute
    {
        public JsonRequestAttribute(int code, string name, InterceptorType interceptorType, string version)
        {
            Code = code;
            Name = name;
            InterceptorType = interceptorType;
            Version = version;
        }

        public int Code { get; private set; }

        public string Name { get; private set; }

        public InterceptorType InterceptorType { get; private set; }

        public string Version { get; private set; }
    }

    /// <summary>Как значение свойства запроса пишется в журнал</summary>
    internal enum JsonWrappingType
    {
        Number,
        String,
        Wrapped
    }

    /// <summary>
    /// Свойство запроса, которое пишется в журнал при запуске режима: имя и вид значения.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class JsonPropertyAttribute : Attribute
    {
        public JsonPropertyAttribute(string name, JsonWrappingType wrappingType)
        {
            Name = name;
            WrappingType = wrappingType;
        }

        public string Name { get; private set; }

        public JsonWrappingType WrappingType { get; private set; }
    }
}
