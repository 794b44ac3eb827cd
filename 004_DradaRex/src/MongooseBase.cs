using System;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Properties;
using System.Linq;
using System.Threading;
using LibUsbDotNet;
using LibUsbDotNet.Main;

internal abstract class MongooseBase : PrintModuleDevice
{
    private const byte UsbConfigurationN = 1;
    private const byte UsbInterfaceN = 0;

    private readonly Int32 m_vid;
    private readonly Int32 m_pid;
    private readonly Int32 m_readTimeout;
    private readonly Int32 m_writeTimeout;
    private readonly Int32 m_attempts;
    private readonly Int32 m_timeout;

    private Boolean m_isRequested;
    private UsbDevice m_device;

    public override event EventHandler DeviceChanged;

    protected MongooseBase(Int32 vid, Int32 pid, Int32 readTimeout, Int32 writeTimeout, Int32 attempts, Int32 timeout)
    {
        m_pid = pid;
        m_vid = vid;
        m_readTimeout = readTimeout;
        m_writeTimeout = writeTimeout;
        m_attempts = attempts;
        m_timeout = timeout;
        OpenDevice();
    }

    public override void WriteData(params Byte[] data)
    {
        WithFaultResolve(() =>
        {
            UsbEndpointWriter writer = m_device.ActiveEndpoints.OfType<UsbEndpointWriter>().FirstOrDefault();
            if (writer == null)
                throw new DradaRexException(Resources.Devices_MongooseBase_WriteData_ActiveEndpoints_returns_null__Write_not_allowed_);
            Int32 transferLength;
            ErrorCode ec = writer.Write(data, 0, data.Length, m_writeTimeout, out transferLength);
            if (ec != ErrorCode.None)
                throw new DradaRexException(String.Format(Resources.Devices_MongooseBase_WriteData_Endpoint_write_error___0____Error_n___1___Message___2__, ec, UsbDevice.LastErrorNumber, UsbDevice.LastErrorString));
        });
    }

    public override Byte[] ReadData(Int32 count)
    {
        return WithFaultResolve(() =>
        {
            Byte[] buffer = new Byte[count];
            UsbEndpointReader reader = m_device.ActiveEndpoints.OfType<UsbEndpointReader>().FirstOrDefault();
            if (reader == null)
                throw new DradaRexException(Resources.Devices_MongooseBase_ReadData_ActiveEndpoints_returns_null__Read_not_allowed_);
            Int32 transferLength;
            ErrorCode errorCode = reader.Read(buffer, 0, buffer.Length, m_readTimeout, out transferLength);
            if (errorCode != ErrorCode.None)
                throw new DradaRexException(String.Format(Resources.Devices_MongooseBase_ReadData_Endpoint_read_error___0____Error_n___1___Message___2__, errorCode, UsbDevice.LastErrorNumber, UsbDevice.LastErrorString));
            return buffer.Take(transferLength).ToArray();
        });
    }

    protected void OpenDevice()
    {
        CloseDevice(m_device);
        m_device = OpenDevice(m_vid, m_pid);
    }

    protected void ResolveFaults()
    {
        ResolveFaultsRequest();
        try
        {
            OpenDevice();
            OnDeviceChanged();
        }
        finally
        {
            ResolveFaultsCancel();
        }
    }

    protected static UsbDevice OpenDevice(Int32 vid, Int32 pid)
    {
        UsbDevice usbDevice = UsbDevice.OpenUsbDevice(device => device.Vid == vid && device.Pid == pid);
        if (usbDevice == null)
            throw new DradaRexException(Resources.Devices_MongooseBase_OpenDevice_Device_not_found__Or_driver_not_installed_);

        IUsbDevice iUsbDevice = usbDevice as IUsbDevice;
        if (iUsbDevice != null)
        {
            iUsbDevice.SetConfiguration(UsbConfigurationN);
            iUsbDevice.ClaimInterface(UsbInterfaceN);
        }
        UsbEndpointReader usbEndpointReader = usbDevice.OpenEndpointReader(ReadEndpointID.Ep01);
        UsbEndpointWriter usbEndpointWriter = usbDevice.OpenEndpointWriter(WriteEndpointID.Ep02);
        usbEndpointReader.Abort();
        usbEndpointWriter.Abort();
        return usbDevice;
    }

    protected static void CloseDevice(UsbDevice usbDevice)
    {
        if (usbDevice == null)
            return;
        if (usbDevice.IsOpen)
        {
            IUsbDevice iUsbDevice = usbDevice as IUsbDevice;
            if (iUsbDevice != null)
                iUsbDevice.ReleaseInterface(UsbInterfaceN);
            usbDevice.Close();
        }
        UsbDevice.Exit();
    }

    protected T WithFaultResolve<T>(Func<T> action)
    {
        Int32 i = 1;
        while (i <= m_attempts)
        {
            UsbDevice device = m_device;
            if (device == null)
                throw new DradaRexException(Resources.Devices_MongooseBase_WithFaultResolve_USB_device_is_disconnected__createDevice_is_not_executing_);
            if (m_device.UsbRegistryInfo == null || !m_device.UsbRegistryInfo.IsAlive)
                throw new DradaRexException(Resources.Devices_MongooseBase_WithFaultResolve_USB_device_is_disconnected__createDevice_is_not_executing_);
            try
            {
                return action();
            }
            catch (Exception exception)
            {
                if (m_isRequested)
                    ResolveFaultsCancelAndThrowException();
                Thread.Sleep(m_timeout);
                Logger.LogTrace(Resources.Devices_MongooseBase_WithFaultResolve_Intercomp_exception__by_attempt__0___Exception__1_, i, exception);
                ResolveFaults();
            }
            ++i;
        }
        throw new Exception(Resources.Devices_MongooseBase_WithFaultResolve_Intercomp_exceptions_no_resolved);
    }

    protected void WithFaultResolve(Action action)
    {
        WithFaultResolve(() =>
        {
            action();
            return -1;
        });
    }

    protected void OnDeviceChanged()
    {
        EventHandler eventHandler = DeviceChanged;
        if (eventHandler == null)
            return;
        eventHandler(this, EventArgs.Empty);
    }

    private Boolean IsResolveRequested()
    {
        return m_isRequested;
    }

    private void ResolveFaultsRequest()
    {
        SetResolveState(true);
    }

    private void ResolveFaultsCancel()
    {
        SetResolveState(false);
    }

    private void ResolveFaultsCancelAndThrowException()
    {
        SetResolveState(false);
        throw new Exception(Resources.Devices_MongooseBase_ResolveFaultsCancelAndThrowException_No_response_from_Intercomp_device);
    }

    private void SetResolveState(Boolean isRequested)
    {
        m_isRequested = isRequested;
    }

    public override void Dispose()
    {
        CloseDevice(m_device);
    }
}
