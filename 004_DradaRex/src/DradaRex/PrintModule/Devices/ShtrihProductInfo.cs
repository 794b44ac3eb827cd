namespace DradaRex.PrintModule.Devices
{
    internal class ShtrihProductInfo
    {
        private string _modificationNumber;
        private string _date;
        private byte _majorVersion;
        private byte _minorVersion;
        private string _serialNumber;
        private string _productName;
        private string _version;

        public string SerialNumber
        {
            get { return _modificationNumber; }
            set { _modificationNumber = value; }
        }
        public string AdministratorCode
        {
            get { return _date; }
            set { _date = value; }
        }
        public byte MajorVersion
        {
            get { return _majorVersion; }
            set { _majorVersion = value; }
        }
        public byte MinorVersion
        {
            get { return _minorVersion; }
            set { _minorVersion = value; }
        }
        public string ProductName
        {
            get { return _serialNumber; }
            set { _serialNumber = value; }
        }
        public string SoftwareRevision
        {
            get { return _productName; }
            set { _productName = value; }
        }
        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }

    }
}
