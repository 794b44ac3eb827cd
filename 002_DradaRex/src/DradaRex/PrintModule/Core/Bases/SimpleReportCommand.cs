using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.LowFunctions;
using DradaRex.PrintModule.Core.Serial;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Base;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Bases
{
    /// <summary>
    /// Условия состояния ФР, нужные команде.
    /// </summary>
    [Flags]
    internal enum FrCondition
    {
        None = 0,
        ShiftOpened = 1,
        CaseCoverOpened = 2,
        NotPaperOut = 4,

        /// <summary>Открыт чек продажи (приход)</summary>
        PaymentByCash = 8,

        /// <summary>Открыт чек возврата продажи</summary>
        PaymentByElectrical = 16,

        /// <summary>Открыт чек покупки (расход)</summary>
        PaymentByPrepaid = 32,

        /// <summary>Открыт чек возврата покупки</summary>
        PaymentByCredit = 64
    }

    /// <summary>
    /// Состояние ФР, прочитанное командой.
    /// </summary>
    internal class FrConditionState
    {
        public byte Mode { get; set; }

        /// <summary>Условие состояния</summary>
        public FrCondition Condition { get; set; }

        /// <summary>Название условия для журнала</summary>
        public string DisplayedName
        {
            get { return Condition.ToString(); }
        }

        public static implicit operator FrConditionState(FrCondition condition)
        {
            return new FrConditionState { Condition = condition };
        }

        public static implicit operator FrCondition(FrConditionState state)
        {
            return state.Condition;
        }
    }

    /// <summary>
    /// Как поле встроенной команды читается из кадра.
    /// </summary>
    internal enum DataHelperType
    {
        /// <summary>Число из байтов кадра</summary>
        Parsable
    }

    /// <summary>
    /// Поле встроенной команды ФР.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class FrPropAttribute : Attribute
    {
        public FrPropAttribute(string name, DataHelperType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }

        public DataHelperType Type { get; private set; }
    }

    /// <summary>
    /// Ответ встроенной команды без своих полей.
    /// </summary>
    internal class EmptyResponseCollection : ResponseCollection
    {
    }

    /// <summary>
    /// Встроенная команда ФР, отвечающая его состоянием: пароль оператора, выполнение (<see cref="ExecuteCase"/>)
    /// и ответ (<see cref="GetAnswer"/>).
    /// </summary>
    internal abstract class SimpleReportCommand<TResponse> : ShtrihCommand where TResponse : ResponseCollection, new()
    {
        protected readonly MessageOut data;

        protected SimpleReportCommand(CommandQueue queue, MessageOut data)
            : base((ShtrihDevice)queue, (ShtrihCommandStruct)data)
        {
            this.data = data;
            FlagsNeeded = new List<FrCondition>();
            Response = new TResponse();
        }

        /// <summary>ФР</summary>
        protected ShtrihDevice FR
        {
            get { return Device; }
        }

        /// <summary>Ответ</summary>
        protected TResponse Response { get; private set; }

        /// <summary>Условия состояния, нужные команде</summary>
        protected List<FrCondition> FlagsNeeded { get; private set; }

        /// <summary>Условия, запрошенные при выполнении</summary>
        protected FrCondition FlagsRequested { get; private set; }

        /// <summary>Прочитанное состояние ФР (null — не читалось)</summary>
        protected FrConditionState CurrentCondition { get; set; }

        public override ShtrihCommandStruct Execute()
        {
            Device.BeginRequest(Request);
            try
            {
                var operatorNumber = Device.FindOperator(Device.GetInt32());
                if (operatorNumber == null)
                    return new ShtrihCommandStruct(Request, ResultCode.InvalidPassword);
                Response.OperatorNumber = operatorNumber.Value;
                ExtractParams();
            }
            catch (ShtrihCommandException e)
            {
                return new ShtrihCommandStruct(Request, e.ResultCode);
            }
            ExecuteCase();
            ProcessRequest();
            if (Message != null)
                return new ShtrihCommandStruct(Request.CommandCode, new[] { Message.Code });
            var answer = GetAnswer();
            return new ShtrihCommandStruct(answer.Command, answer.Data);
        }

        /// <summary>Ошибка, которой команда ответит вместо ответа (null — ответ <see cref="GetAnswer"/>)</summary>
        protected Messages.Message Message { get; private set; }

        /// <summary>Читает параметры команды после пароля</summary>
        protected virtual void ExtractParams()
        {
        }

        /// <summary>Следующий байт параметров после пароля</summary>
        protected byte ExtractIntFromPassword()
        {
            return Device.GetByte();
        }

        /// <summary>Проверяет запрос</summary>
        protected virtual void ProcessRequest()
        {
        }

        /// <summary>Команда ответит ошибкой</summary>
        protected void AddMessage(Messages.Message message)
        {
            Message = message;
        }

        /// <summary>Команда ответит ошибкой; причина — в журнал</summary>
        protected void AddMessage(Messages.Message message, string text)
        {
            Logger.Debug(string.Format("Команда 0x{0:X2}: {1}", data.Command, text));
            AddMessage(message);
        }

        /// <summary>Выполняет команду</summary>
        protected virtual void ExecuteCase()
        {
            FlagsRequested = FlagsNeeded.Aggregate(FrCondition.None, (all, flag) => all | flag);
        }

        /// <summary>Читает режим ФР</summary>
        protected FrConditionState ReadCondition()
        {
            return new FrConditionState { Mode = FR.DeviceMetrics.Mode };
        }

        /// <summary>Ответ команды</summary>
        protected abstract MessageOut GetAnswer();

        /// <summary>Пишет ответ в журнал</summary>
        protected virtual void LogAnswer(MessageOut answer)
        {
        }
    }
}
