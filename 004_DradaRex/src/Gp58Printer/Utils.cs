/*
 * Small helpers for the GP-58 code. They split strings, convert numbers to bytes, pack booleans
 * into bytes, get encodings by code page, and turn EAN-13 digit values into ASCII. None of the
 * classes holds state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Gp58Printer
{
    static class StringUtils
    {
        /// <summary>Строка кусками по <paramref name="length"/> знаков</summary>
        public static IEnumerable<string> Scissor(string text, Int32 length)
        {
            // The method is an iterator, so nothing runs until it is enumerated. For example,
            // "abcdefg" with length 3 gives "abc", "def" and "g".
            for (int i = 0; i < text.Length; i += length)
                yield return text.Substring(i, Math.Min(length, text.Length - i));
        }
    }

    static class ByteUtils
    {
        /// <summary>
        /// BitConverter lays out bytes in the machine's byte order, which is low byte first on
        /// little-endian machines.
        /// </summary>
        public static Byte[] GetBytes(Boolean value) { return BitConverter.GetBytes(value); }
        public static Byte[] GetBytes(Int16 value) { return BitConverter.GetBytes(value); }
        public static Byte[] GetBytes(Int32 value) { return BitConverter.GetBytes(value); }
        public static Byte[] GetBytes(Int64 value) { return BitConverter.GetBytes(value); }
        public static Byte[] GetBytes(UInt16 value) { return BitConverter.GetBytes(value); }
        public static Byte[] GetBytes(UInt32 value) { return BitConverter.GetBytes(value); }
        public static Byte[] GetBytes(UInt64 value) { return BitConverter.GetBytes(value); }
    }

    static class BitUtils
    {
        /// <summary>Биты в байты, по 8, младший бит первым</summary>
        public static Byte[] Pack(Boolean[] bits)
        {
            // Rounds up to whole bytes. For example, 10 bits need 2 bytes.
            var bytes = new Byte[(bits.Length + 7) / 8];
            // BitArray.CopyTo puts bit 0 in the lowest bit of byte 0. For example, {true, false,
            // true} gives 0x05.
            new BitArray(bits).CopyTo(bytes, 0);
            return bytes;
        }

        /// <summary>До 8 битов в байт, младший бит первым</summary>
        public static Byte Pack(BitArray bits)
        {
            // Single requires exactly one byte. It throws when there are no bits or more than 8
            // bits.
            return Pack(bits.Cast<Boolean>().ToArray()).Single();
        }
    }

    /// <summary>Кодировки текста по номеру кодовой страницы</summary>
    class EncodingProvider
    {
        public static readonly EncodingProvider Instance = new EncodingProvider();

        public Encoding GetEncoding(Int32 codePage)
        {
            return Encoding.GetEncoding(codePage);
        }
    }

    static class EncodingUtils
    {
        public static Byte[] GetBytes(string text, Encoding encoding)
        {
            // A null string is encoded as an empty string, so the result is an empty array, not an
            // exception.
            return encoding.GetBytes(text ?? string.Empty);
        }
    }

    static class BarcodeData
    {
        /// <summary>Цифры EAN-13 (значения 0–9 или уже знаки '0'–'9') знаками ASCII</summary>
        public static Byte[] Prepare(Byte[] value)
        {
            // Values 0 to 9 become '0' to '9' (48 to 57), and every other byte passes through
            // unchanged. For example, {4, (byte)'6'} becomes {52, 54}.
            return value.Select(digit => digit < 10 ? (Byte)('0' + digit) : digit).ToArray();
        }
    }
}
