using System;
using System.Linq;

namespace DradaRex.PrintModule.Core.Emulator
{
    /// <summary>
    /// Код пакета: в запросе — код команды, в ответе — один из <see cref="ResponseCodes"/>.
    /// </summary>
    internal sealed class PacketCode
    {
        public PacketCode(byte value)
        {
            Value = value;
        }

        public byte Value { get; private set; }

        public static implicit operator byte(PacketCode code)
        {
            return code.Value;
        }
    }

    /// <summary>
    /// Коды ответов обработчика пакетов. Значение кода ошибки уходит в ответ байтом ошибки ФР.
    /// </summary>
    internal static class ResponseCodes
    {
        /// <summary>Команда принята</summary>
        public static readonly PacketCode Accepted = new PacketCode(0x00);

        /// <summary>Команда выполнена</summary>
        public static readonly PacketCode Completed = new PacketCode(0x00);

        /// <summary>Устройство сброшено в начальное состояние</summary>
        public static readonly PacketCode Reset = new PacketCode(0x00);

        /// <summary>Команда не выполнена: некорректные параметры в команде</summary>
        public static readonly PacketCode Error = new PacketCode(0x33);
    }

    /// <summary>
    /// Пакет эмулятора: код и данные. Запрос — код команды и её параметры; ответ — код ответа и данные ответа после кода команды.
    /// </summary>
    internal class Packet
    {
        /// <summary>Пакет запроса из данных кадра</summary>
        public Packet(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                throw new ArgumentException("Пакет без кода команды", "bytes");

            Bytes = bytes;
            Code = new PacketCode(bytes[0]);
            Data = bytes.Skip(1).ToArray();
        }

        /// <summary>Ответ на запрос с кодом ответа; данные — байт кода</summary>
        public Packet(Packet request, PacketCode code)
            : this(request, code, new[] { code.Value })
        {
        }

        /// <summary>Ответ на запрос с кодом ответа и данными</summary>
        public Packet(Packet request, PacketCode code, byte[] data)
        {
            Request = request;
            Code = code;
            Data = data;
        }

        public PacketCode Code { get; private set; }

        public byte[] Data { get; private set; }

        /// <summary>Данные кадра запроса целиком</summary>
        public byte[] Bytes { get; private set; }

        /// <summary>Запрос, на который дан ответ</summary>
        public Packet Request { get; private set; }
    }
}
