using System;

public class DeviceProxyRS232 : IDeviceRS232
{
    private readonly IDeviceRS232 IDeviceRS232;
    public event Action DataReceived;
    public DeviceProxyRS232(IDeviceRS232 device)
	{
		IDeviceRS232 = device;
        IDeviceRS232.DataReceived += OnDataReceived;
	}

    public bool IsStaticallyRefusable { get { return IDeviceRS232.IsStaticallyRefusable; } }
	
    public byte ReadByte(int timeOut)
	{
		if (!IsOpen) Open();
		return IDeviceRS232.ReadByte(timeOut);
	}

    public void Write(params byte[] buffer)
	{
		if (!IsOpen) Open();
		IDeviceRS232.Write(buffer);
	}
    public void Write(int timeOut, params byte[] buffer)
    {
        if (!IsOpen) Open();
        IDeviceRS232.Write(timeOut, buffer);
    }

    public bool IsOpen
	{
		get { return IDeviceRS232.IsOpen; }
	}

    public void Close()
    { IDeviceRS232.Close(); }
    public void Open()
    { IDeviceRS232.Open(); }

    public byte[] ReadBuffer()
    { return IDeviceRS232.ReadBuffer(); }

    public void Dispose()
    { IDeviceRS232.Dispose(); }

	private void OnDataReceived()
	{
		if (DataReceived != null) DataReceived();
	}
}
