using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;

namespace DradaRex.Interceptors
{
    /// <summary>
    /// ФР с открытым чеком, над которым выполняются команды ККМ (звено цепочки устройства между
    /// <see cref="FiscalRegister"/> и ShtrihDevice).
    /// </summary>
    internal abstract class ReceiptAndFiscalDeviceContext : FiscalRegister
    {
    }
}
