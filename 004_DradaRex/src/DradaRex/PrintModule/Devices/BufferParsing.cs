/*
 * Converts bytes to and from two-digit uppercase hex text, so 0x1F becomes "1F". Also narrows an
 * int to a byte.
 */
using System.Globalization;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Байт в кадре порта: две шестнадцатеричные цифры ASCII</summary>
    static class BufferParsing
    {
        public static string ByteToString(byte value)
        {
            return value.ToString("X2", CultureInfo.InvariantCulture);
        }

        public static int StringToByte(string text)
        {
            // Returns an int rather than a byte, so "1FF" parses to 511.
            return int.Parse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        public static byte ToByte(this int value)
        {
            // In an unchecked context only the low 8 bits are kept, so 300 becomes 44.
            return (byte)value;
        }
    }
}
