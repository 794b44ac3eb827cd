using System;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>Управление USB-устройством через нулевую конечную точку</summary>
    public interface IUsbControl
    {
        void WriteControl(byte request, ushort value, byte index, byte[] data);

        byte[] ReadControl(byte request, ushort value, byte length);
    }

    /// <summary>Открытое соединение с USB-устройством: управляющие передачи (запись и чтение) по запросу, значению и индексу</summary>
    public abstract class UsbDeviceConnection : IDisposable
    {
        public abstract void ControlTransfer(byte request, ushort value, byte index, byte[] data);

        public abstract byte[] ControlTransfer(byte request, ushort value, byte length);

        public abstract void Dispose();
    }

    /// <summary>Описание USB-устройства: коды производителя и продукта, конфигурация, интерфейс, конечные точки чтения и записи</summary>
    internal class UsbDeviceDescription
    {
        public UsbDeviceDescription(int vendorId, int productId, int configuration, int interfaceId, int readEndpoint, int writeEndpoint)
        {
            VendorId = vendorId;
            ProductId = productId;
            Configuration = configuration;
            InterfaceId = interfaceId;
            ReadEndpoint = readEndpoint;
            WriteEndpoint = writeEndpoint;
        }

        public int VendorId { get; private set; }

        public int ProductId { get; private set; }

        public int Configuration { get; private set; }

        public int InterfaceId { get; private set; }

        public int ReadEndpoint { get; private set; }

        public int WriteEndpoint { get; private set; }

        /// <summary>Устройство — принтер</summary>
        public virtual bool IsPrinter
        {
            get { return false; }
        }
    }
}
