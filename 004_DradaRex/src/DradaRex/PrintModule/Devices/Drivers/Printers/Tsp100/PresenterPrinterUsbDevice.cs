namespace DradaRex.PrintModule.Devices.Drivers.Printers.Tsp100
{
    /// <summary>
    /// Описание USB-устройства принтера
    /// </summary>
    internal class PresenterPrinterUsbDevice : UsbDeviceDescription
    {
        public const int UsbVendorId = 3540;
        public const int UsbProductId = 349;

        public PresenterPrinterUsbDevice(int configuration, int interfaceId, int readEndpoint, int writeEndpoint)
            : base(UsbVendorId, UsbProductId, configuration, interfaceId, readEndpoint, writeEndpoint)
        {
        }

        public override bool IsPrinter
        {
            get { return true; }
        }
    }
}
