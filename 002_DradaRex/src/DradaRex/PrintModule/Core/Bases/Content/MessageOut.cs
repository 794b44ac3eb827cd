using System.Collections.Generic;

namespace DradaRex.PrintModule.Core.Bases.Content
{
    /// <summary>
    /// Кадр обмена с ФР: код команды и данные за ним.
    /// </summary>
    internal class MessageOut : Shtrih.Fr.Status
    {
        public MessageOut(ushort command, byte[] data)
        {
            Command = command;
            Data = data;
        }

        /// <summary>Код команды</summary>
        public ushort Command { get; private set; }

        /// <summary>Данные после кода команды</summary>
        public byte[] Data { get; private set; }
    }

    /// <summary>
    /// Данные ответа ФР, собираемые по полям (числа — младшим байтом вперёд).
    /// </summary>
    internal class Payload
    {
        private readonly List<byte> _bytes = new List<byte>();

        public Payload Add(byte value)
        {
            _bytes.Add(value);
            return this;
        }

        public Payload Add(ushort value)
        {
            _bytes.Add((byte)value);
            _bytes.Add((byte)(value >> 8));
            return this;
        }

        public Payload Add(byte[] value)
        {
            _bytes.AddRange(value);
            return this;
        }

        /// <summary>Код ошибки ответа</summary>
        public Payload Add(Shtrih.Enums.ResultCode code)
        {
            return Add(code.Code);
        }

        public byte[] GetBytes()
        {
            return Bytes;
        }

        public byte[] Bytes
        {
            get { return _bytes.ToArray(); }
        }
    }
}
