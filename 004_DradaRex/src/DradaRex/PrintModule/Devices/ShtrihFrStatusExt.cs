using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses;

namespace DradaRex.PrintModule.Devices
{
    class ShtrihFrStatusExt
    {
        private byte _exactType;
        private ShtrihfrStateFlags _state;
        private string _cashRegister4;
        private string _cashRegister3;
        private byte _cashboxFlags;
        private byte _taxSystems;
        private byte _fiscalProperties;
        private byte _encryptionMode;
        private byte _reservedByte1;
        private byte _reservedByte2;

        private byte[] _zeros;
        public short ReceiptDocumentNumber
        {
            get { return (short)(ReceiptSecondaryDocumentNumber * 256 + ReceiptPrimaryDocumentNumber); }
        }
        public byte ExactType
        {
            get { return _exactType; }
            set { _exactType = value; }
        }
        public ShtrihfrStateFlags State
        {
            get { return _state; }
            set { _state = value; }
        }
        public string CashRegister4
        {
            get { return _cashRegister4; }
            set { _cashRegister4 = value; }
        }
        public string CashRegister3
        {
            get { return _cashRegister3; }
            set { _cashRegister3 = value; }
        }
        public byte CashboxFlags
        {
            get { return _cashboxFlags; }
            set { _cashboxFlags = value; }
        }
        /// <summary>
        /// № документа лев. часть
        /// </summary>
        public byte ReceiptSecondaryDocumentNumber
        {
            get { return _taxSystems; }
            set { _taxSystems = value; }
        }
        /// <summary>
        /// № документа прав. часть
        /// </summary>
        public byte ReceiptPrimaryDocumentNumber
        {
            get { return _fiscalProperties; }
            set { _fiscalProperties = value; }
        }
        public byte ReceiptPrinted
        {
            get { return _encryptionMode; }
            set { _encryptionMode = value; }

        }
        public byte ReservedByte1
        {
            get { return _reservedByte1; }
            set { _reservedByte1 = value; }
        }
        public byte ReservedByte2
        {
            get { return _reservedByte2; }
            set { _reservedByte2 = value; }
        }
        public byte[] CashRegister1
        {
            get { return _zeros; }
            set { _zeros = value; }
        }
        

    }
}
