namespace DradaRex.PrintModule.Devices
{
    /// <summary>Состояние порта, которое держит обёртка порта (SerialPortWrapper)</summary>
    class PortState
    {
    }
}
