/// <summary>Контекст запуска, который получает окно при инициализации.</summary>
internal interface IStartupContext
{
}
