/*
 * Splits mode frames into a command header and data, and builds reply frames. The header is one
 * byte, or two when the first byte is 0xFF. InputStream reads request parameters in order, and
 * OutputStream writes reply data. Both put numbers least significant byte first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DradaRex.PrintModule.Core.Modes
{
    /// <summary>
    /// Заголовок кадра: код команды (один байт, или два, если первый 0xFF).
    /// </summary>
    internal sealed class FrameHeader
    {
        public FrameHeader(byte[] bytes)
        {
            Bytes = bytes;
            // Folds the header bytes most significant first. For example, {0x10} gives 16 and
            // {0xFF, 0x01} gives 0xFF01, which is 65281.
            Code = bytes.Aggregate(0, (code, b) => (code << 8) | b);
        }

        public byte[] Bytes { get; private set; }

        public int Code { get; private set; }
    }

    /// <summary>
    /// Кадр запроса или ответа режима: заголовок с кодом команды и данные.
    /// </summary>
    internal class Frame
    {
        /// <summary>Кадр запроса из его байтов</summary>
        public Frame(byte[] bytes)
        {
            // Rejects null, an empty array, and a lone 0xFF, because in each case no full command
            // code is present.
            if (bytes == null || bytes.Length == 0 || (bytes[0] == 0xFF && bytes.Length < 2))
                throw new ArgumentException("Кадр без кода команды", "bytes");

            // For example, {0xFF, 0x46, 0x01, 0x02} gives the header FF 46 and the data 01 02.
            var headerLength = bytes[0] == 0xFF ? 2 : 1;
            Header = new FrameHeader(bytes.Take(headerLength).ToArray());
            Data = bytes.Skip(headerLength).ToArray();
        }

        public Frame(FrameHeader header, byte[] data)
        {
            Header = header;
            Data = data;
        }

        /// <summary>Ответ на запрос одним кодом ошибки</summary>
        public Frame(Frame request, FaultCode fault) : this(request.Header, new[] { fault.Code })
        {
        }

        public FrameHeader Header { get; private set; }

        public byte[] Data { get; private set; }

        public byte[] ToArray()
        {
            // Joins the header and data back together, so a frame parsed from bytes returns the
            // same bytes.
            return Header.Bytes.Concat(Data).ToArray();
        }
    }

    /// <summary>Чтение параметров запроса: числа младшим байтом вперёд, байты до конца</summary>
    internal class InputStream
    {
        private readonly Encoding encoding;
        private readonly byte[] data;
        private int position;

        public InputStream(Encoding encoding, byte[] data)
        {
            this.encoding = encoding;
            this.data = data;
        }

        public ulong ReadNumber(int size)
        {
            // The check runs before any byte is read, so on failure the position does not move.
            if (position + size > data.Length)
                throw new WarnableException(FaultCode.OperationFailed, "Запрос короче своих параметров");

            ulong value = 0;
            // Reads from the last byte back to the first. For example, 0x34 0x12 with size 2 gives
            // 0x1234, which is 4660.
            for (var i = size - 1; i >= 0; i--)
                value = (value << 8) | data[position + i];
            position += size;
            return value;
        }

        public byte[] ReadBytes()
        {
            // Takes the rest of the data and moves to the end, so any later ReadNumber with a size
            // above zero fails.
            var rest = data.Skip(position).ToArray();
            position = data.Length;
            return rest;
        }
    }

    /// <summary>Запись данных ответа: байты и числа младшим байтом вперёд</summary>
    internal class OutputStream
    {
        private readonly Encoding encoding;
        private readonly List<byte> data = new List<byte>();

        public OutputStream(Encoding encoding)
        {
            this.encoding = encoding;
        }

        public OutputStream Write(byte value)
        {
            data.Add(value);
            return this;
        }

        public OutputStream Write(ulong value, int size)
        {
            // Keeps only the low size bytes of the value. For example, 0x1234 with size 1 writes
            // only 0x34.
            for (var i = 0; i < size; i++)
                data.Add((byte)(value >> (8 * i)));
            return this;
        }

        public byte[] ToArray()
        {
            return data.ToArray();
        }
    }
}
