using System;
using System.Linq;
using System.Text;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.PITCTAProtocol
{
    /// <summary>
    /// TOS message made of a 14 digit number followed by a 7 character code
    /// </summary>
    internal class TOSMessageString : AbstractString
    {
        #region Properties
        private readonly string _code;
        public string Code => _code;

        private readonly string _number;
        public string Number => _number;
        #endregion

        public TOSMessageString(byte[] data, bool isText)
        {
            try
            {
                var enc = Encoding.GetEncoding(Constants.Logic.CrossProtocolConfig.Charset);
                if (isText)
                {
                    value = enc.GetString(data);
                    ByteLength = 2;
                    _number = value.Substring(0, 14);
                    _code = value.Substring(14, 7);
                    Bytes = BitConverter.GetBytes(short.Parse(Number.Substring(10, 3)));
                    return;
                }

                // The number is packed big-endian into the first 6 bytes
                var numberBytes = new byte[6];
                Buffer.BlockCopy(data, 0, numberBytes, 0, numberBytes.Length);
                Array.Reverse(numberBytes);
                Array.Resize(ref numberBytes, 64);
                ulong number = BitConverter.ToUInt64(numberBytes, 0);

                _code = enc.GetString(data, 6, 7);
                _number = number.ToString().PadLeft(14, '0');
                var shortPart = Number.Substring(10, 3);
                Bytes = BitConverter.GetBytes(short.Parse(shortPart));
                ByteLength = 2;
                value = Number + Code;
            }
            catch (Exception ex)
            {
                Bytes = new byte[2];
                Logger.Error("Unable to parse TOS message: {0}", ex);
            }
        }

        public override string ToString()
        {
            return "Number: " + Number + ", Code: " + Code;
        }
    }
}
