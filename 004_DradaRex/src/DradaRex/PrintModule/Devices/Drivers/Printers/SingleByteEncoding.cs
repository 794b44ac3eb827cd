/*
 * Table-driven one-byte text encoding for printers. A subclass passes initMapping an array where
 * index n holds the code of the character for byte n, and the class builds a decode table and a
 * reverse char-to-byte dictionary from it. Encoding and decoding are strictly one byte per
 * character, so all count methods return their input unchanged. Until initMapping runs, both
 * tables are empty and every byte or character converts to '?'. PrinterSerial, in the same file,
 * is a Printer with an optional code page byte.
 */
using System;

namespace DradaRex.PrintModule.Devices.Drivers.Printers
{
    /// <summary>Однобайтовая кодировка по таблице: байт n — символ map[n] (null — символа нет, пишется '?')</summary>
    public abstract class SingleByteEncoding : System.Text.Encoding
    {
        private readonly string name;
        /// <summary>
        /// Not readonly because initMapping replaces it with a fresh array.
        /// </summary>
        private char?[] chars = new char?[256];
        private readonly System.Collections.Generic.Dictionary<char, byte> bytes = new System.Collections.Generic.Dictionary<char, byte>();

        protected SingleByteEncoding(string name)
        {
            this.name = name;
        }

        public override string EncodingName
        {
            get { return name; }
        }

        protected void initMapping(ushort?[] map)
        {
            chars = new char?[256];
            bytes.Clear();
            // Entries past index 255 are ignored. If two bytes map to the same character, encoding
            // uses the later (higher) byte, while both bytes still decode to that character.
            for (int i = 0; i < map.Length && i < 256; i++)
            {
                if (map[i] == null) continue;
                chars[i] = (char)map[i].Value;
                bytes[(char)map[i].Value] = (byte)i;
            }
        }

        public override int GetByteCount(char[] chars, int index, int count)
        {
            return count;
        }

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            for (int i = 0; i < charCount; i++)
            {
                byte value;
                // Characters missing from the dictionary become the '?' byte. The caller's array
                // must have room for charCount bytes starting at byteIndex.
                bytes[byteIndex + i] = this.bytes.TryGetValue(chars[charIndex + i], out value) ? value : (byte)'?';
            }
            return charCount;
        }

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return count;
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            for (int i = 0; i < byteCount; i++)
                chars[charIndex + i] = this.chars[bytes[byteIndex + i]] ?? '?';
            return byteCount;
        }

        public override int GetMaxByteCount(int charCount)
        {
            return charCount;
        }

        public override int GetMaxCharCount(int byteCount)
        {
            return byteCount;
        }
    }

    /// <summary>Принтер на последовательном порту: его кодовая таблица</summary>
    internal class PrinterSerial : Printer
    {
        public PrinterSerial(string xmlConfig, object loadConfig)
            : base(xmlConfig, loadConfig)
        {
        }

        public byte? CodePage { get; set; }
    }
}
