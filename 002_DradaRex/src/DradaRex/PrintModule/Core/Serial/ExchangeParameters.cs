namespace DradaRex.PrintModule.Core.Serial
{
    /// <summary>
    /// Параметры обмена ФР по COM-порту: скорость и тайм-аут (мс).
    /// </summary>
    internal class ExchangeParameters
    {
        public PrintModule.Devices.Enums.BaudRates BaudRate { get; set; }

        public int Timeout { get; set; }
    }
}
