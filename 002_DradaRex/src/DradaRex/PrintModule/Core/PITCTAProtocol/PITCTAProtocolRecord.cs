using System;
using System.Linq;

namespace DradaRex.PrintModule.Core.PITCTAProtocol
{
    /// <summary>
    /// Header with or without Data 
    /// <para>See External Equipment Protocol Specification Part 2 CTA Section—Chapter 3 2.1 Record Format P62</para>
    /// </summary>
    internal class PITCTAProtocolRecord
    {
        #region Properties
        private readonly ushort _recordType;
        public ushort RecordType => _recordType;

        private readonly ushort _dataSize;
        public ushort DataSize => _dataSize;

        private readonly byte[] _data;
        public byte[] Data => _data;
        #endregion

        /// <summary>
        /// Create a PITCTAProtocolRecord from byte array.
        /// </summary>
        /// <param name="recordbytes"></param>
        public PITCTAProtocolRecord(byte[] recordbytes)
        {
            if (recordbytes == null)
                throw new ArgumentNullException(nameof(recordbytes));
            if (recordbytes.Length < 4)
                throw new ArgumentException("Record is shorter than its header.", nameof(recordbytes));

            this._recordType = BitConverter.ToUInt16(recordbytes, 0);
            this._dataSize = BitConverter.ToUInt16(recordbytes, 2);
            if (recordbytes.Length - 4 < this._dataSize)
                throw new ArgumentException("Record is shorter than its declared data size of " + this._dataSize + ".", nameof(recordbytes));
            this._data = new byte[this._dataSize];
            Array.Copy(recordbytes, 4, this._data, 0, this._data.Length);
        }

        public override string ToString()
        {
            return string.Format("{{\"RecordType\":{0},\"Data\":\"{1}\"}}", this.RecordType, Convert.ToBase64String(this.Data));
        }
    }
}
