/*
 * Reads the fields of a device response in order from a byte array, advancing one position that is
 * shared by every read. Also declares ShtrihEncoding as an empty subclass of ShtrihTextEncoding.
 */
using System.Linq;
using System.Text;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Чтение полей ответа устройства по порядку (двойня ShtrihResponseReader)</summary>
    class BinaryReader
    {
        private readonly byte[] input;
        private readonly Encoding encoding;
        private int position;

        public BinaryReader(Encoding encoding, byte[] input)
        {
            this.encoding = encoding;
            this.input = input;
        }

        /// <summary>Кодировка текста полей</summary>
        protected virtual Encoding Encoding
        {
            get { return encoding; }
        }

        public byte ReadByte()
        {
            // Throws IndexOutOfRangeException once position has passed the end of input.
            return input[position++];
        }

        public byte[] ReadBytes(int count)
        {
            // Near the end, Take returns fewer bytes than asked for, so position moves by the real
            // count: with 2 bytes left and count 5, both position and the result grow by 2.
            var bytes = input.Skip(position).Take(count).ToArray();
            position += bytes.Length;
            return bytes;
        }
    }

    /// <summary>Кодировка текста ФР ШТРИХ (двойня ShtrihTextEncoding)</summary>
    class ShtrihEncoding : ShtrihTextEncoding
    {
    }
}
