using System;

namespace DradaRex.PrintModule.Core.PITCTAProtocol
{
    /// <summary>
    /// Represents a generic data type and value for use in HR commands
    /// </summary>
    internal class AbstractString
    {
        #region Value property
        private string _value;
        /// <summary>
        /// The string result
        /// </summary>
        public string value { get { return _value; } protected set { _value = value; } }
        #endregion

        private byte _byteLength;
        /// <summary>
        /// The count of the overriding Data Type's bytes
        /// </summary>
        public byte ByteLength { get { return _byteLength; } protected set { _byteLength = value; } }

        private byte[] _bytes;
        public byte[] Bytes { get { return _bytes; } protected set { _bytes = value; } }

        public override string ToString()
        {
            return value;
        }
    }
}
