using System.IO.Ports;

/// <summary>
/// Создание последовательного порта эмулятора ФР; двойня — SerialPortFactory.
/// </summary>
internal static class EmulatorSerialPortFactory
{
    public static IEmulatorSerialPort CreateEmulatorPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, bool dtrEnable)
    {
        return (IEmulatorSerialPort)SerialPortFactory.Create(portName, baudRate, parity, dataBits, stopBits, dtrEnable);
    }
}
