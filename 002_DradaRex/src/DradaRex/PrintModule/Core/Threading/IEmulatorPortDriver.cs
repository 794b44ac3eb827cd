using DradaRex.PrintModule.Devices.Enums;

namespace DradaRex.PrintModule.Core.Threading
{
    /// <summary>
    /// Драйвер эмулятора кассы, как его видит COM-порт: обработчик запросов, порт, скорость, таймаут и эмулируемый ФР.
    /// </summary>
    internal interface IEmulatorPortDriver
    {
        IComPortRequestHandler iyppik { get; }

        string iyppim { get; set; }

        BaudRates iyppin { get; set; }

        int iyppio { get; set; }

        ICashboxFiscalRegister iyppil { get; }
    }
}
