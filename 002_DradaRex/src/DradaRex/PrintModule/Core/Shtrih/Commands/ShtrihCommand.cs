using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Команда ФР, созданная фабрикой команд по коду из запроса. Общий корень всех семейств команд:
    /// каждое семейство выполняет запрос по-своему и отдаёт ответ в виде <see cref="ShtrihCommandStruct"/>.
    /// </summary>
    internal abstract class ShtrihCommand
    {
        protected ShtrihCommand(ShtrihDevice device, ShtrihCommandStruct request)
        {
            Device = device;
            Request = request;
        }

        /// <summary>ФР, на котором выполняется команда</summary>
        public ShtrihDevice Device { get; private set; }

        /// <summary>Запрос</summary>
        public ShtrihCommandStruct Request { get; private set; }

        /// <summary>Выполняет команду и возвращает ответ</summary>
        public abstract ShtrihCommandStruct Execute();
    }

    /// <summary>
    /// Команда ФР с паролем оператора: разбор запроса, выполнение и построение ответа.
    /// </summary>
    internal abstract class ShtrihCommand<TAnswer> : ShtrihCommand where TAnswer : Answer, new()
    {
        protected ShtrihCommand(ShtrihDevice device, ShtrihCommandStruct request)
            : base(device, request)
        {
            Response = new TAnswer();
            LogicTypes = new List<CommandLogicType>();
            AnswerFromDevice = AnswerCode.Ok;
        }

        /// <summary>Ответ</summary>
        public TAnswer Response { get; private set; }

        /// <summary>К какой логике относится команда</summary>
        public List<CommandLogicType> LogicTypes { get; private set; }

        /// <summary>Состояние, в котором ФР остаётся после команды</summary>
        public AnswerCode AnswerFromDevice { get; protected set; }

        public override ShtrihCommandStruct Execute()
        {
            Device.BeginRequest(Request);
            try
            {
                ParseRequest();
            }
            catch (ShtrihCommandException e)
            {
                return new ShtrihCommandStruct(Request, e.ResultCode);
            }
            ToDradaRexCommand();
            var answer = FormRequest();
            Device.DeviceState.LastAnswer = AnswerFromDevice;
            return answer;
        }

        /// <summary>Разбирает запрос: пароль оператора, затем параметры команды</summary>
        protected virtual void ParseRequest()
        {
            var operatorNumber = Device.FindOperator(Device.GetInt32());
            if (operatorNumber == null)
                throw new ShtrihCommandException(ResultCode.InvalidPassword);
            Response.OperatorNumber = operatorNumber.Value;
        }

        /// <summary>Выполняет команду над состоянием кассы</summary>
        protected virtual void ToDradaRexCommand()
        {
        }

        /// <summary>Строит ответ</summary>
        protected abstract ShtrihCommandStruct FormRequest();
    }
}
