using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Биты байта и байты из битов (младший бит первым).
    /// </summary>
    internal static class BitConvertExtensions
    {
        public static BitArray BitConvert(this byte value)
        {
            return new BitArray(new[] { value });
        }

        /// <summary>Байты из битов, по 8 на байт</summary>
        public static IEnumerable<byte> BitConvert(this IEnumerable<bool> bits)
        {
            var all = bits.ToArray();
            for (int start = 0; start < all.Length; start += 8)
            {
                byte value = 0;
                for (int i = start; i < all.Length && i < start + 8; i++)
                    if (all[i])
                        value |= (byte)(1 << (i - start));
                yield return value;
            }
        }
    }
}
