using System;

namespace DradaRex.Utils.Branding.GS1 {

    /// <summary />
    static class TypeConverter {

        /// <summary />
        public static byte[] GetBytes(this bool value) {
            return BitConverter.GetBytes(value);
        }

        /// <summary />
        public static byte[] GetBytes(this char value) {
            return BitConverter.GetBytes(value);
        }

        /// <summary />
        public static byte[] GetBytes(this short value) {
            return BitConverter.GetBytes(value);
        }

        /// <summary />
        public static byte[] GetBytes(this int value) {
            return BitConverter.GetBytes(value);
        }

        /// <summary />
        public static byte[] GetBytes(this long value) {
            return BitConverter.GetBytes(value);
        }

        /// <summary />
        public static byte[] GetBytes(this ushort value) {
            return BitConverter.GetBytes(value);
        }

        /// <summary />
        public static byte[] GetBytes(this uint value) {
            return BitConverter.GetBytes(value);
        }

        /// <summary />
        public static byte[] GetBytes(this ulong value) {
            return BitConverter.GetBytes(value);
        }

        /// <summary />
        public static byte[] GetBytes(this float value) {
            return BitConverter.GetBytes(value);
        }

        /// <summary />
        public static byte[] GetBytes(this double value) {
            return BitConverter.GetBytes(value);
        }

    }

}
