using DradaRex.PrintModule.Core.Shtrih.Core;

namespace DradaRex.Interceptors
{
    /// <summary>
    /// ФР с открытым чеком, над которым выполняются команды ККМ (звено цепочки устройства между
    /// <see cref="DeviceEmulator"/> и ShtrihDevice).
    /// </summary>
    internal abstract class ReceiptAndFiscalDeviceContext : DeviceEmulator
    {
    }
}
