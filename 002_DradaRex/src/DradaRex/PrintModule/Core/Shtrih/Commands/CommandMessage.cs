using DradaRex.PrintModule.Core.Shtrih.Core;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Core;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Кадр чековой команды ФР: запрос (база запроса <see cref="ShtrihCommandStruct"/>) или ответ — код ошибки и данные.
    /// </summary>
    internal class CommandMessage : Core.CommandFrame
    {
        protected CommandMessage(ushort command, byte[] data)
            : base(command, data)
        {
        }

        /// <summary>Ответ из готовых данных: код ошибки, затем данные ответа</summary>
        public CommandMessage(int lenReply, byte[] data)
            : base(0, data)
        {
        }

        /// <summary>Ответ только с кодом ошибки</summary>
        public CommandMessage(ResultCode resultCode)
            : base(0, new[] { resultCode.Code })
        {
        }

        /// <summary>Ответ с кодом ошибки в состоянии документа ФР</summary>
        public CommandMessage(MessageType state, ResultCode resultCode)
            : this(resultCode)
        {
            State = state;
        }

        /// <summary>Ответ ФР: код ошибки</summary>
        public CommandMessage(IShtrihInProc client, ResultCode resultCode)
            : this(resultCode)
        {
        }

        /// <summary>Ответ ФР: код ошибки и данные</summary>
        public CommandMessage(IShtrihInProc client, ResultCode resultCode, byte[] data)
            : base(0, new[] { resultCode.Code }.Concat(data).ToArray())
        {
        }

        /// <summary>Состояние документа ФР, в котором дан ответ</summary>
        public MessageType? State { get; private set; }
    }

    /// <summary>
    /// Запрос чековой команды ФР.
    /// </summary>
    internal class StrihMessage : CommandMessage
    {
        protected StrihMessage(ushort command, byte[] data)
            : base(command, data)
        {
        }
    }

    /// <summary>
    /// Запрос с паролем оператора: номер оператора, найденный по паролю.
    /// </summary>
    internal class StrihOperatorMessage : StrihMessage
    {
        protected StrihOperatorMessage(ushort command, byte[] data)
            : base(command, data)
        {
        }

        /// <summary>Порядковый номер оператора, чей пароль пришёл в запросе</summary>
        public byte OperatorNumber { get; set; }
    }
}
