namespace DradaRex.Utils.Contract.PrintModule.Details
{
    /// <summary>Модуль печати киоска</summary>
    internal abstract class PrintModuleBase
    {
    }
}

// Пространства имён, которые модуль печати (PrintModule.cs) подключает, а его типы в них не нужны.
namespace DradaRex.Utils.Contract.PrintModule.Exceptions
{
}

namespace DradaRex.Utils.Contract.PrintModule.Information
{
}

namespace DradaRex.Utils.Contract.PrintModule.Printer.Model
{
}
