/*
 * Marks a property as a register command parameter. It carries a name and either a ParameterType
 * or a ParameterKind.
 */
using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Параметр команды ФР.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class ParameterAttribute : Attribute
    {
        /// <summary>
        /// This constructor sets Type, so Kind keeps its enum default; the other constructor does
        /// the reverse.
        /// </summary>
        public ParameterAttribute(string name, ParameterType type)
        {
            Name = name;
            Type = type;
        }

        public ParameterAttribute(string name, ParameterKind kind)
        {
            Name = name;
            Kind = kind;
        }

        public string Name { get; private set; }

        public ParameterType Type { get; private set; }

        public ParameterKind Kind { get; private set; }
    }
}
