namespace DradaRex.PrintModule.Core.Emulator
{
    /// <summary>
    /// Обработчик пакетов эмулятора: данные запроса — данные ответа.
    /// </summary>
    internal interface ICommandProcessor
    {
        byte[] Process(byte[] request);
    }
}
