namespace DradaRex.PrintModule.Core.Data
{
    /// <summary>
    /// Результат команды ФР, выполненной над устройством.
    /// </summary>
    internal class DeviceResult
    {
    }
}
