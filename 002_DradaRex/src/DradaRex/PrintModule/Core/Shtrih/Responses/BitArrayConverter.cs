using System.Collections;

namespace DradaRex.PrintModule.Core.Shtrih.Responses
{
    /// <summary>
    /// Биты флагов ответа ФР в байты (бит 0 — младший бит первого байта).
    /// </summary>
    internal static class BitArrayConverter
    {
        public static byte[] ToBytes(BitArray bits)
        {
            var bytes = new byte[(bits.Length + 7) / 8];
            bits.CopyTo(bytes, 0);
            return bytes;
        }
    }
}
