using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Core;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Данные кадра протокола ФР: код команды (1 байт или FF xx) и то, что идёт за ним.
    /// В запросе это параметры команды, в ответе — код ошибки и данные ответа.
    /// </summary>
    internal class ShtrihCommandStruct : TapeCommandFrame
    {
        private const byte ExtendedPrefix = 0xFF;

        /// <summary>Разбирает данные кадра запроса</summary>
        public ShtrihCommandStruct(byte[] frameData)
            : this(CodeLength(frameData) == 2 ? (ushort)((ExtendedPrefix << 8) | frameData[1]) : frameData[0], frameData.Skip(CodeLength(frameData)).ToArray())
        {
        }

        public ShtrihCommandStruct(ushort commandCode, byte[] data)
            : base(commandCode, data)
        {
        }

        /// <summary>Ответ на запрос, в котором только код ошибки</summary>
        public ShtrihCommandStruct(ShtrihCommandStruct request, ResultCode resultCode)
            : this(request.CommandCode, new[] { resultCode.Code })
        {
        }

        /// <summary>Ответ на запрос: код ошибки и данные</summary>
        public ShtrihCommandStruct(ShtrihCommandStruct request, ResultCode resultCode, byte[] data)
            : this(request.CommandCode, new[] { resultCode.Code }.Concat(data).ToArray())
        {
        }

        /// <summary>Код команды; у расширенных команд FF xx — 0xFFxx</summary>
        public ushort CommandCode
        {
            get { return Command; }
        }

        private static int CodeLength(byte[] frameData)
        {
            return frameData.Length > 1 && frameData[0] == ExtendedPrefix ? 2 : 1;
        }

        /// <summary>Данные кадра целиком: код команды и данные</summary>
        public byte[] ToArray()
        {
            var code = CommandCode > byte.MaxValue ? new[] { ExtendedPrefix, (byte)CommandCode } : new[] { (byte)CommandCode };
            return code.Concat(Data).ToArray();
        }
    }
}
