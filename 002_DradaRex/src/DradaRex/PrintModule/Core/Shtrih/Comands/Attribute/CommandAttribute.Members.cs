global using DradaRex.PrintModule.Core.Shtrih.Comands.Attribute;

namespace DradaRex.PrintModule.Core.Shtrih.Comands.Attribute
{
    /// <summary>
    /// Атрибут команды ФР: по нему фабрика команд (ShtrihCommandFactory) находит класс команды по её коду.
    /// Атрибуты других семейств команд наследуют его, чтобы фабрика видела и их.
    /// </summary>
    internal partial class CommandAttribute
    {
        /// <summary>Код команды</summary>
        public ushort Code
        {
            get { return nCode; }
        }

        /// <summary>Перехватчик, для которого команда подменяет общую</summary>
        public Enums.InterceptorType InterceptorType
        {
            get { return interceptorType; }
        }
    }
}
