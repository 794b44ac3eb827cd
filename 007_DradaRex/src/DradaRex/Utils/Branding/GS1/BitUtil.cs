using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.Utils.Branding.GS1 {

    /// <summary />
    static class BitUtil {

        /// <summary />
        public static byte[] GetBytes(this IEnumerable<bool> bits) {
            return GetBytes(new BitArray(bits.ToArray()));
        }

        /// <summary />
        public static byte[] GetBytes(this BitArray ba) {
            int trail = ba.Count % 8;
            int count = trail != 0
                      ? ba.Count / 8 + 1
                      : ba.Count / 8;
            var bytes = new byte[count];

            ba.CopyTo(bytes, 0);

            return bytes;
        }

        /// <summary />
        public static byte ToByte(this BitArray ba) {
            var bytes = new byte[1];

            ba.CopyTo(bytes, 0);

            return bytes[0];
        }

        /// <summary />
        public static BitArray GetBits(this byte bytes) {
            return new BitArray(new byte[] { bytes });
        }

        /// <summary />
        public static bool GetBit(this byte bytes, byte bit) {
            return GetBits(bytes)[bit];
        }

    }

}
