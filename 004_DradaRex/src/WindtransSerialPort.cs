using System;
using System.IO.Ports;

public partial class WindtransSerialPort  : IDeviceRS232
{
	private readonly SerialPort _port;
	public event Action DataReceived;
	public WindtransSerialPort(string name, int baudRate) : 
		this(name, baudRate, Parity.None, 8, StopBits.One, true) {}
	public WindtransSerialPort(string port, int baudRate, Parity parity, int dataBits, StopBits stopBits, bool dtrEnable)
	{
		_port = new SerialPort(port, baudRate, parity, dataBits, stopBits)
		{
			DtrEnable = dtrEnable,
			WriteTimeout = (int)TimeSpan.FromSeconds(5).TotalMilliseconds
		};
		_port.DataReceived += _port_DataReceived;
	}

    public bool IsStaticallyRefusable { get { return true; } }

	void _port_DataReceived(object sender, SerialDataReceivedEventArgs e)
	{
		if (DataReceived != null) DataReceived();
	}

	#region IDevice<byte> Members

	public virtual byte ReadByte(int timeOut)
	{
		return _port.ReadChar(timeOut);
	}

	public virtual void Write(params byte[] buffer)
	{
		_port.Write(buffer);
	}

	public void Write(int timeOut, params byte[] buffer)
	{
		_port.Write(timeOut, buffer);
	}

	#endregion
	public bool IsOpen
	{ get { return _port.IsOpen; } }

	public void Close()
	{
		_port.Close();
	}

	public void Open()
	{
		_port.Open();
	}

	public byte[] ReadBuffer()
	{
		var buffer = new byte[_port.BytesToRead];
		_port.Read(buffer, 0, buffer.Length);
		return buffer;
	}

	public void Dispose()
	{
		_port.Dispose();
	}
}
