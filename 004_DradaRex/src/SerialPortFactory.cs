using System.IO.Ports;

class SerialPortFactory
{
    public static IDeviceRS232 Create(string port, int baudRate, Parity parity, int dataBits, StopBits stopBits, bool dtrEnable)
    {
        if (!Platform.IsLinux)
            return new WindtransSerialPort(port, baudRate, parity, dataBits, stopBits, dtrEnable);
        else
            return new SerialPortOnUnix(port);
    }
}
