using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Gp58Printer
{
    /// <summary>
    /// Provides static methods to turn values into hex strings and back. </summary>
    static class Concat
    {
        private static IEnumerable<byte> getorder(IEnumerable<byte> A)
        {
            if (!isLittleEndian())
            {
                return A.Reverse();
            }
            return A;
        }
        private static IEnumerable<byte> getreveredorder(IEnumerable<byte> A)
        {
            if (!isLittleEndian())
            {
                return A.Reverse();
            }
            return A;
        }
        private static bool isLittleEndian()
        {
            return BitConverter.IsLittleEndian;
        }

        public static byte[] Hexbin(string hex)
        {
            return getreveredorder(StringUtils.Scissor(hex, 2).Select(a => Convert.ToByte(a, 16)))
                .ToArray();
        }

        public static string ToDot(this string p)
        {
            return p;
        }

        public static string Vertical(this Boolean A)
        {
            return Vertical(ByteUtils.GetBytes(A));
        }
        public static string Vertical(this Int16 A)
        {
            return Vertical(ByteUtils.GetBytes(A));
        }
        public static string Vertical(this Int32 A)
        {
            return Vertical(ByteUtils.GetBytes(A));
        }
        public static string Vertical(this Int64 A)
        {
            return Vertical(ByteUtils.GetBytes(A));
        }
        public static string Vertical(this UInt16 A)
        {
            return Vertical(ByteUtils.GetBytes(A));
        }
        public static string Vertical(this UInt32 A)
        {
            return Vertical(ByteUtils.GetBytes(A));
        }
        public static string Vertical(this UInt64 A)
        {
            return Vertical(ByteUtils.GetBytes(A));
        }
        public static string Vertical(this Byte A)
        {
            return A.ToString("x2");
        }

        public static string Vertical(params Byte[] hex)
        {
            return Vertical((IEnumerable<Byte>)hex);
        }
        public static string Vertical(this IEnumerable<Byte> h)
        {
            return getorder(h).Aggregate(string.Empty, (A, B) => A + Vertical(B));
        }
        public static string Vertical(this DateTime A)
        {
            return A.ToString("yyyy-MM-dd-HH:mm:ss");
        }
        public static string VerticalLongDateTime(this DateTime A)
        {
            return A.ToString("yyyy-MM-dd HH:mm:ss:ffff");
        }
    }

    class Hex : IPrinterDevice, IDisposable
    {
        Print f;
        public Hex(Print a)
        {
            Print = a;
        }
        public Print Print
        {
            get
            {
                return f;
            }
            protected set
            {
                f = value;
            }
        }
        
        public void Execute(Byte type)
        {
            this.Print.TRyenquiry();
        }

        public void Dispose()
        {
        }
    }
}
