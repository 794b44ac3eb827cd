using System;
using System.Text;

namespace DradaRex.PrintModule.Core.PITCTAProtocol.CVPAT
{
    /// <summary>
    /// RecordType = 1228
    /// Body Display Information Element Attribute Record
    /// </summary>
    internal class BDIElementAttributeRecord : PITCTAProtocolRecord
    {
        public new const ushort RecordType = 1228;

        #region Properties
        private string _charData;
        public string CharData { get => _charData; protected set => _charData = value; }
        #endregion

        public BDIElementAttributeRecord(byte[] recordbytes)
            : base(recordbytes)
        {
            if (base.RecordType != RecordType)
                throw new ArgumentException("Record does not have a Pull Programmable Button Number record type of " + RecordType);

            var enc = Encoding.GetEncoding(Constants.Logic.CrossProtocolConfig.Charset);
            CharData = enc.GetString(this.Data);
        }
        public override string ToString()
        {
            return string.Format("{{\"RecordType\":{0},\"CVPAT CharData\":\"{1}\"}}", base.RecordType, this.CharData);
        }
    }
}
