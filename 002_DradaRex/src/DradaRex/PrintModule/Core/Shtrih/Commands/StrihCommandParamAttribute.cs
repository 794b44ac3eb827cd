using System;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Параметр чековой команды ФР: имя и как он записан в кадре.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class StrihCommandParamAttribute : Attribute
    {
        public StrihCommandParamAttribute(string name, StrihCommandParamType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }

        public StrihCommandParamType Type { get; private set; }
    }

    /// <summary>
    /// Как параметр чековой команды записан в кадре.
    /// </summary>
    internal enum StrihCommandParamType
    {
        /// <summary>Двоичное число, младший байт первым</summary>
        Default,

        /// <summary>Шестнадцатеричная запись</summary>
        Hex2
    }
}
