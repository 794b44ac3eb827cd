using System;
using System.Collections.Generic;
using System.Text;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Base;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// ФР, над которым выполняются команды ФН и ЭКЛЗ (<see cref="CommandHandler"/>): его режим, состояние и ответ.
    /// </summary>
    internal abstract class DeviceContext
    {
        /// <summary>Протокол, по которому собирается кадр ответа</summary>
        public DeviceContext Protocol
        {
            get { return this; }
        }

        /// <summary>ФР с его состоянием</summary>
        public ShtrihDevice ExecutionContext
        {
            get { return (ShtrihDevice)this; }
        }

        /// <summary>Режим ФР по его байту режима</summary>
        public DeviceMode Mode
        {
            get
            {
                switch (ExecutionContext.DeviceMetrics.Mode)
                {
                    case 2: return DeviceMode.SessionOpened;
                    case 3: return DeviceMode.SessionExpired;
                    case 8: return DeviceMode.OpenedDocument;
                    default: return DeviceMode.SessionClosed;
                }
            }
        }

        /// <summary>Данные ответа, начинающиеся с кода ошибки</summary>
        public AnswerData CreateAnswer(byte resultCode)
        {
            return new AnswerData().Append(resultCode);
        }
    }

    /// <summary>
    /// Кадр обмена с ФР команд ФН и ЭКЛЗ: данные ответа за кодом команды.
    /// </summary>
    internal class ProtocolFrame
    {
        protected ProtocolFrame()
        {
        }

        public ProtocolFrame(DeviceContext protocol, byte[] answer)
        {
            Answer = answer;
        }

        /// <summary>Данные ответа: код ошибки и поля</summary>
        public byte[] Answer { get; private set; }
    }

    /// <summary>
    /// Данные ответа ФР, собираемые по полям (числа — младшим байтом вперёд, строки — в cp1251).
    /// </summary>
    internal class AnswerData
    {
        private readonly List<byte> _bytes = new List<byte>();

        public AnswerData Append(byte value)
        {
            _bytes.Add(value);
            return this;
        }

        public AnswerData Append(short value)
        {
            return Append((ulong)value, 2);
        }

        public AnswerData Append(int value)
        {
            return Append((ulong)value, 4);
        }

        public AnswerData Append(long value)
        {
            return Append((ulong)value, 8);
        }

        public AnswerData Append(ulong value, int count)
        {
            for (int i = 0; i < count; i++)
                _bytes.Add((byte)(value >> (8 * i)));
            return this;
        }

        public AnswerData Append(byte[] value)
        {
            _bytes.AddRange(value);
            return this;
        }

        /// <summary>Дата: ДД ММ ГГ</summary>
        public AnswerData Append(DateTime value)
        {
            return Append(new[] { (byte)value.Day, (byte)value.Month, (byte)(value.Year % 100) });
        }

        /// <summary>Дата и время ФН: ГГ ММ ДД ЧЧ ММ</summary>
        public AnswerData AppendDateTime(DateTime value)
        {
            return Append(new[] { (byte)(value.Year % 100), (byte)value.Month, (byte)value.Day, (byte)value.Hour, (byte)value.Minute });
        }

        public AnswerData Append(string value)
        {
            return Append(Encoding.GetEncoding(1251).GetBytes(value ?? ""));
        }

        /// <summary>Строка, дополненная нулями до длины поля</summary>
        public AnswerData Append(string value, int length)
        {
            var bytes = new byte[length];
            var text = Encoding.GetEncoding(1251).GetBytes(value ?? "");
            Array.Copy(text, bytes, Math.Min(text.Length, length));
            return Append(bytes);
        }

        public byte[] ToArray()
        {
            return _bytes.ToArray();
        }
    }

    /// <summary>
    /// Пароль оператора в запросе и номер оператора, которому он принадлежит.
    /// </summary>
    internal class OperatorRequest
    {
        public byte OperatorNumber { get; set; }
    }

    /// <summary>
    /// Запрос, в котором только пароль оператора.
    /// </summary>
    internal class OperatorPasswordRequest : OperatorRequest
    {
    }

    /// <summary>
    /// Коды ошибок в ответах команд ФН и ЭКЛЗ.
    /// </summary>
    internal static partial class ResultCodes
    {
        internal static class Common
        {
            /// <summary>Ошибок нет</summary>
            public const byte Success = 0x00;
        }
    }

    /// <summary>
    /// Команда ФН или ЭКЛЗ: пароль, проверка режима ФР по <see cref="Options"/>, выполнение и ответ (<see cref="BuildResponse"/>).
    /// </summary>
    internal abstract class CommandHandler : ShtrihCommand
    {
        protected CommandHandler(DeviceContext context, ProtocolFrame request)
            : base((ShtrihDevice)context, (ShtrihCommandStruct)request)
        {
            Context = context;
            Options = new List<DeviceMode>();
        }

        /// <summary>ФР</summary>
        protected DeviceContext Context { get; private set; }

        /// <summary>Режимы ФР, в которых команда выполняется</summary>
        protected List<DeviceMode> Options { get; private set; }

        public override ShtrihCommandStruct Execute()
        {
            Device.BeginRequest(Request);
            try
            {
                ReadRequest(Device.FindOperator(Device.GetInt32()));
            }
            catch (ShtrihCommandException e)
            {
                return new ShtrihCommandStruct(Request, e.ResultCode);
            }
            var mode = Context.Mode;
            if (!Options.Contains(DeviceMode.Any) && !Options.Contains(mode))
                return new ShtrihCommandStruct(Request, mode == DeviceMode.SessionClosed ? ResultCode.ShiftNotOpened : mode == DeviceMode.SessionExpired ? ResultCode.ShiftExpired : ResultCode.ShiftOpened);
            Process();
            return new ShtrihCommandStruct(Request.CommandCode, BuildResponse().Answer);
        }

        /// <summary>Принимает оператора по паролю (null — пароль неверен)</summary>
        protected virtual void ReadRequest(byte? operatorNumber)
        {
            if (operatorNumber == null)
                throw new ShtrihCommandException(ResultCode.InvalidPassword);
        }

        /// <summary>Выполняет команду</summary>
        protected virtual void Process()
        {
        }

        /// <summary>Ответ: код ошибки</summary>
        protected virtual ProtocolFrame BuildResponse()
        {
            return new ProtocolFrame(Context.Protocol, Context.CreateAnswer(ResultCodes.Common.Success).ToArray());
        }
    }

    /// <summary>
    /// Команда ФН с запросом <typeparamref name="TRequest"/>: номер оператора по паролю.
    /// </summary>
    internal abstract class CommandHandler<TRequest> : CommandHandler where TRequest : OperatorRequest, new()
    {
        protected CommandHandler(DeviceContext context, ProtocolFrame request)
            : base(context, request)
        {
            Request = new TRequest();
        }

        /// <summary>Запрос</summary>
        protected new TRequest Request { get; private set; }

        protected override void ReadRequest(byte? operatorNumber)
        {
            base.ReadRequest(operatorNumber);
            Request.OperatorNumber = operatorNumber.Value;
        }
    }

    /// <summary>
    /// Команда ФН, которая только выполняет действие (<see cref="Execute"/>) и отвечает кодом ошибки.
    /// </summary>
    internal abstract class ProcedureHandler : CommandHandler
    {
        protected ProcedureHandler(DeviceContext context, ProtocolFrame request)
            : base(context, request)
        {
        }

        protected new abstract void Execute();

        protected override void Process()
        {
            Execute();
        }
    }
}
