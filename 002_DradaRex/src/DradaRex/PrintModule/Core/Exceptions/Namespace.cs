// Пространство исключений ядра: его подключает TableFieldValuesTablesStorage; типы исключений (ApiException.cs) ещё не собираются.
namespace DradaRex.PrintModule.Core.Exceptions
{
}
