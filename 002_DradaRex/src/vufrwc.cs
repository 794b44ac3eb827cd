using System.IO.Ports;

/// <summary>
/// Создание последовательного порта эмулятора ФР; читаемая двойня — SerialPortFactory.
/// </summary>
internal static class vufrwc
{
    public static vufrvz mrgwvo(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, bool dtrEnable)
    {
        return (vufrvz)SerialPortFactory.Create(portName, baudRate, parity, dataBits, stopBits, dtrEnable);
    }
}
