using DradaRex.PrintModule.Core.Shtrih.Commands;

namespace DradaRex.PrintModule.Core.Shtrih.CommonTypes
{
    /// <summary>
    /// Ответ ФР, в котором после кода ошибки ничего нет.
    /// </summary>
    internal class EmptyAnswer : Answer
    {
    }
}
