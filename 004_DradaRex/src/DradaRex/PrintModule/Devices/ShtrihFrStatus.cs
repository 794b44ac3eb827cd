using System;
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses;

namespace DradaRex.PrintModule.Devices
{
    class ShtrihFrStatus
    {
        private byte _operatorNumber;
        private string _password;
        private short _firmwareVersion;
        private DateTime _firmwareDate;
        private int _logicalNumber;
        private short _protocol;
        private ShtrihfrStateFlags _state;
        private string _dateTime;
        private string _localTime;
        private byte _cashdrawer;
        private string _POwer;
        private short _failureCode;
        private DateTime _rtcFailureDateTime;
        private DateTime _rtcAdjustmentDateTime;
        private TimeSpan _offset;
        private byte _taxSystems;
        private int _factoryNumber;
        private short _documentNumber;
        private short _sessionNumber;
        private byte _openedReceiptType;
        private byte _documentSubtype;
        private string _moneyReg;
        public byte OperatorNumber
        {
            get { return _operatorNumber; }
            set { _operatorNumber = value; }
        }
        public string CurrentOperatorPassword
        {
            get { return _password; }
            set { _password = value; }
        }
        public short FirmwareVersion
        {
            get { return _firmwareVersion; }
            set { _firmwareVersion = value; }
        }
        public DateTime FirmwareDate
        {
            get { return _firmwareDate; }
            set { _firmwareDate = value; }
        }
        public int LogicalNumber
        {
            get { return _logicalNumber; }
            set { _logicalNumber = value; }
        }
        public short Protocol
        {
            get { return _protocol; }
            set { _protocol = value; }
        }
        public ShtrihfrStateFlags State
        {
            get { return _state; }
            set { _state = value; }
        }
        public string DateTime
        {
            get { return _dateTime; }
            set { _dateTime = value; }
        }
        public string LocalTime
        {
            get { return _localTime; }
            set { _localTime = value; }
        }
        public byte CoverStatus
        {
            get { return _cashdrawer; }
            set { _cashdrawer = value; }
        }
        public string LowPowerFlag
        {
            get { return _POwer; }
            set { _POwer = value; }
        }
        public short FiscalMemoryErrorCode
        {
            get { return _failureCode; }
            set { _failureCode = value; }
        }
        public DateTime LastHardwareFailure
        {
            get { return _rtcFailureDateTime; }
            set { _rtcFailureDateTime = value; }
        }
        public DateTime LastTimeAdjustmentDateTime
        {
            get { return _rtcAdjustmentDateTime; }
            set { _rtcAdjustmentDateTime = value; }
        }
        public TimeSpan LastTimeAdjustmentTimeZoneOffset
        {
            get { return _offset; }
            set { _offset = value; }
        }
        public byte TaxSystems
        {
            get { return _taxSystems; }
            set { _taxSystems = value; }
        }
        public int FactoryNumber
        {
            get { return _factoryNumber; }
            set { _factoryNumber = value; }
        }
        public short LastDocumentNumber
        {
            get { return _documentNumber; }
            set { _documentNumber = value; }
        }
        public short SessionNumber
        {
            get { return _sessionNumber; }
            set { _sessionNumber = value; }
        }
        public byte OpenedReceiptSubstate
        {
            get { return _openedReceiptType; }
            set { _openedReceiptType = value; }
        }
        public byte CurrentDocumentType
        {
            get { return _documentSubtype; }
            set { _documentSubtype = value; }
            
        }

        public string UnknownValue
        {
            get { return _moneyReg; }
            set { _moneyReg = value; }
        }

    }
}
