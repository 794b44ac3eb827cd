using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Контрольная сумма кадра порта: XOR байтов после начального STX (0x02)</summary>
    static class CheckSum
    {
        public static byte GetCheckSum(IEnumerable<byte> message)
        {
            return message.Skip(1).Aggregate((byte)0, (sum, next) => (byte)(sum ^ next));
        }
    }
}
