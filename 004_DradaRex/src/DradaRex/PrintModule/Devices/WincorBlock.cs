using System;
using System.Collections.Generic;
using System.IO;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>Блок устройства Wincor, которому шлют состояние (<see cref="WincorStatusBlock"/>)</summary>
    internal interface IRefreshable
    {
        void Refresh(byte state);
    }

    /// <summary>
    /// Блок устройства Wincor на его канале: каждая команда блока начинается его группой и номером;
    /// канал отдаёт null, когда устройство не подтвердило кадр или не ответило.
    /// </summary>
    internal abstract class WincorBlock
    {
        protected WincorBlock(WincorChannel port, int id, int group)
        {
            Port = port;
            Id = id;
            Group = group;
        }

        protected WincorChannel Port { get; private set; }

        protected int Id { get; private set; }

        protected int Group { get; private set; }

        protected WincorCommand CreateCommand()
        {
            return new WincorCommand().AddByte((byte)Group).AddByte((byte)Id);
        }

        protected void CheckResponse(byte[] response)
        {
            if (response == null)
                throw new IOException(string.Format("Wincor: блок {0} группы {1} не получил ответа", Id, Group));
        }
    }

    /// <summary>Данные команды блока Wincor</summary>
    internal class WincorCommand
    {
        private readonly List<byte> data = new List<byte>();

        public WincorCommand AddByte(byte value)
        {
            data.Add(value);
            return this;
        }

        /// <summary>Число в <paramref name="count"/> байтах, младший первым</summary>
        public WincorCommand AddByte(long value, int count)
        {
            for (int i = 0; i < count; i++)
                data.Add((byte)(value >> (8 * i)));
            return this;
        }

        public byte[] ToArray()
        {
            return data.ToArray();
        }
    }
}
