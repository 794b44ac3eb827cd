namespace DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Printers.Fptr15P
{
    internal class DeviceInfo
    {
        private byte _version;
        private PrinterDeviceType _deviceType;
        private PrinterDeviceSubType _deviceSubType;
        private ushort _model;
        private byte[] _serial;
        private string _name;

        public byte Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public PrinterDeviceType DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        public PrinterDeviceSubType DeviceSubType
        {
            get { return _deviceSubType; }
            set { _deviceSubType = value; }
        }

        public ushort Model
        {
            get { return _model; }
            set { _model = value; }
        }

        public byte[] Serial
        {
            get { return _serial; }
            set { _serial = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }
}
