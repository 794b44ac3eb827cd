using System;

namespace DradaRex.PrintModule.Core.PITCTAProtocol
{
    /// <summary>
    /// RecordType = 1162
    /// Record carrying a TOS message
    /// </summary>
    internal class TOSMessageRecord : PITCTAProtocolRecord
    {
        public new const ushort RecordType = 1162;

        #region Properties
        private readonly ushort _messageCode;
        public ushort MessageCode => _messageCode;

        private byte[] _messageData;
        public byte[] MessageData { get => _messageData; set => _messageData = value; }

        private AbstractString _tosMessage;
        public AbstractString TOSMessage { get => _tosMessage; set => _tosMessage = value; }
        #endregion

        public TOSMessageRecord(byte[] recordbytes)
            : base(recordbytes)
        {
            if (base.RecordType != RecordType)
                throw new ArgumentException("PITCTAProtocolRecord type must be " + RecordType);
            if (this.Data.Length < 2)
                throw new ArgumentException("Record data is too short to hold a message code.");

            // The message code is stored big-endian in the first two data bytes
            this._messageCode = BitConverter.ToUInt16(new byte[] { this.Data[1], this.Data[0] }, 0);
            MessageData = new byte[this.Data.Length - 2];
            Array.Copy(this.Data, 2, MessageData, 0, MessageData.Length);
            TOSMessage = TOSMessageHandler.Handle(MessageData, false);
        }

        public override string ToString()
        {
            return string.Format("{{\"RecordType\":{0},\"TOSMessage\":\"{1}\"}}", base.RecordType, this.TOSMessage);
        }
    }
}
