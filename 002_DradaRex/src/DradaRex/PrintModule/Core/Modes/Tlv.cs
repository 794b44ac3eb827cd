/*
 * Holds one TLV structure, a tag and its value bytes. TlvParser reads exactly one such structure
 * from a byte array and requires the length field to match the bytes that remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Core.Modes
{
    /// <summary>
    /// Структура TLV фискального документа: тег, значение и вложенные структуры.
    /// </summary>
    internal class Tlv
    {
        public Tlv(ushort tag, byte[] value)
        {
            Tag = tag;
            Value = value;
        }

        public ushort Tag { get; private set; }

        public byte[] Value { get; private set; }

        public override string ToString()
        {
            // Prints the tag in decimal and the value as dash-separated hex pairs, for example
            // "1030: 41-42".
            return Tag + ": " + BitConverter.ToString(Value);
        }
    }

    internal static class TlvParser
    {
        /// <summary>Одна структура: тег (2 байта), длина (2 байта, младший вперёд), значение</summary>
        public static Tlv Parse(byte[] bytes)
        {
            if (bytes == null || bytes.Length < 4)
                throw new WarnableException(FaultCode.OperationFailed, "Структура TLV короче заголовка");

            // BitConverter follows the machine's byte order. On little-endian hardware, {0x06,
            // 0x04, 0x02, 0x00, 0x41, 0x42} gives tag 0x0406, length 2 and value 41 42.
            var tag = BitConverter.ToUInt16(bytes, 0);
            var length = BitConverter.ToUInt16(bytes, 2);
            // Bytes left over after the value are rejected the same way as a value that is too
            // short.
            if (bytes.Length - 4 != length)
                throw new WarnableException(FaultCode.OperationFailed, "Длина структуры TLV " + tag + " не совпадает с её значением");

            return new Tlv(tag, bytes.Skip(4).ToArray());
        }
    }
}
