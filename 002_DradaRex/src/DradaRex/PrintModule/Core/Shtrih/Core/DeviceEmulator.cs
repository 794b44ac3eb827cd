using System.Collections.Generic;
using System.Text;
using DradaRex.PrintModule.Core.Drivers;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;
using DradaRex.PrintModule.Core.ShtrihEnums;

namespace DradaRex.PrintModule.Core.Shtrih.Core
{
    /// <summary>
    /// Эмулируемый ФР как контекст команды: чтение параметров запроса (<see cref="Read()"/>) и сборка данных ответа
    /// (<see cref="Append(byte)"/>, <see cref="Write(byte)"/> … <see cref="ToArray"/>).
    /// </summary>
    internal abstract class DeviceEmulator : EmulatorFiscalRegistrator
    {
        private static readonly Encoding TextEncoding = new ShtrihTextEncoding();
        private readonly List<byte> _answer = new List<byte>();

        /// <summary>Следующий байт параметров запроса</summary>
        public byte Read()
        {
            return GetByte();
        }

        /// <summary>Следующие count байт параметров запроса как число (младший байт первым)</summary>
        public ushort Read(byte count)
        {
            ushort value = 0;
            for (int i = 0; i < count; i++)
                value |= (ushort)(GetByte() << (8 * i));
            return value;
        }

        #region Построение ответа

        /// <summary>Начинает данные ответа с байта</summary>
        public DeviceEmulator Append(byte value)
        {
            _answer.Add(value);
            return this;
        }

        /// <summary>Добавляет 2 байта (младший первым)</summary>
        public DeviceEmulator Append(ushort value)
        {
            return Append(value, 2);
        }

        /// <summary>Добавляет число в count байтах (младший первым)</summary>
        public DeviceEmulator Append(ulong value, int count)
        {
            for (int i = 0; i < count; i++)
                _answer.Add((byte)(value >> (8 * i)));
            return this;
        }

        /// <summary>Отдаёт собранные данные ответа и начинает новые</summary>
        public byte[] Append()
        {
            var result = _answer.ToArray();
            _answer.Clear();
            return result;
        }

        public DeviceEmulator Write(byte value)
        {
            return Append(value);
        }

        public DeviceEmulator Write(ushort value)
        {
            return Append(value);
        }

        public DeviceEmulator Write(ulong value, int count)
        {
            return Append(value, count);
        }

        /// <summary>Добавляет строку (Windows-1251)</summary>
        public DeviceEmulator Write(string value)
        {
            _answer.AddRange(TextEncoding.GetBytes(value));
            return this;
        }

        public byte[] ToArray()
        {
            return Append();
        }

        /// <summary>Собранные данные ответа</summary>
        public new byte[] GetBuffer()
        {
            return Append();
        }

        #endregion
    }

    /// <summary>
    /// Кадр команды ФР в семействе команд над эмулятором: ответ — код ошибки и данные.
    /// </summary>
    internal class CommandFrame : CommandBase
    {
        protected CommandFrame(ushort command, byte[] data)
            : base(command, data)
        {
        }

        public CommandFrame(DeviceEmulator context, ErrorCode error, byte[] data)
            : base(0, Concat((byte)error, data))
        {
        }

        private static byte[] Concat(byte first, byte[] rest)
        {
            var result = new byte[rest.Length + 1];
            result[0] = first;
            rest.CopyTo(result, 1);
            return result;
        }
    }
}
