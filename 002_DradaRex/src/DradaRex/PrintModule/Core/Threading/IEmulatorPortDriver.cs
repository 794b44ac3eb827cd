using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Core.Threading
{
    /// <summary>
    /// Драйвер эмулятора кассы, как его видит COM-порт: обработчик запросов, порт, скорость, таймаут и эмулируемый ФР.
    /// </summary>
    internal interface IEmulatorPortDriver
    {
        IComPortRequestHandler PortRequestHandler { get; }

        string EmulatorComPortName { get; set; }

        BaudRates EmulatorBaudRate { get; set; }

        int EmulatorTimeout { get; set; }

        ICashboxFiscalRegister EmulatedFiscalRegister { get; }
    }
}
