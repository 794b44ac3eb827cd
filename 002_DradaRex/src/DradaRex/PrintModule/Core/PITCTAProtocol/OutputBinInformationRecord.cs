using System;

namespace DradaRex.PrintModule.Core.PITCTAProtocol
{
    /// <summary>
    /// RecordType = 2108
    /// </summary>
    internal class OutputBinInformationRecord : PITCTAProtocolRecord
    {
        public new const ushort RecordType = 2108;

        #region Properties
        private byte _outputBin;
        public byte OutputBin { get => _outputBin; protected set => _outputBin = value; }
        #endregion

        public OutputBinInformationRecord(byte[] recordbytes)
            : base(recordbytes)
        {
            if (base.RecordType != RecordType)
                throw new ArgumentException("Record does not have an Output Bin Information record type of " + RecordType);

            if (this.DataSize == 1)
                OutputBin = this.Data[0];
        }
        public override string ToString()
        {
            return string.Format("{{\"RecordType\":{0},\"OutputBin\":\"{1}\"}}", base.RecordType, this.OutputBin);
        }
    }
}
