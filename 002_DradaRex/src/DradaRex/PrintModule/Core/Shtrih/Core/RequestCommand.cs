using System;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.ShtrihEnums;

namespace DradaRex.PrintModule.Core.Shtrih.Core
{
    /// <summary>
    /// Команда над эмулятором ФР (<see cref="DeviceEmulator"/>): пароль оператора, чтение запроса
    /// (<see cref="ReadRequest"/>), проверки (<see cref="CheckDeviceState"/>, <see cref="Validate"/>), выполнение
    /// (<see cref="Perform"/>) и ответ (<see cref="BuildResponse"/>). <see cref="SetError"/> прерывает команду
    /// с кодом ошибки.
    /// </summary>
    internal abstract class RequestCommand : ShtrihCommand
    {
        protected RequestCommand(DeviceEmulator device, CommandFrame frame)
            : base((ShtrihDevice)device, (ShtrihCommandStruct)frame)
        {
        }

        /// <summary>ФР, над которым выполняется команда</summary>
        protected DeviceEmulator Context
        {
            get { return Device; }
        }

        public override ShtrihCommandStruct Execute()
        {
            Device.BeginRequest(Request);
            try
            {
                var operatorNumber = Device.FindOperator(Device.GetInt32());
                if (operatorNumber == null)
                    SetError(ErrorCode.InvalidPassword);
                OperatorNumber = operatorNumber.Value;
                ReadRequest();
                CheckDeviceState();
                Validate();
                Perform();
            }
            catch (ShtrihCommandException e)
            {
                return new ShtrihCommandStruct(Request, e.ResultCode);
            }
            catch (RequestException e)
            {
                return new ShtrihCommandStruct(Request.CommandCode, new[] { (byte)e.Error });
            }
            return new ShtrihCommandStruct(Request.CommandCode, BuildResponse().Data);
        }

        /// <summary>Номер оператора по паролю запроса</summary>
        protected byte OperatorNumber { get; private set; }

        /// <summary>Читает параметры запроса</summary>
        protected virtual void ReadRequest()
        {
        }

        /// <summary>Проверяет состояние ФР</summary>
        protected virtual void CheckDeviceState()
        {
        }

        /// <summary>Проверяет параметры запроса</summary>
        protected virtual void Validate()
        {
        }

        /// <summary>Выполняет команду</summary>
        protected virtual void Perform()
        {
        }

        /// <summary>Ответ команды</summary>
        protected abstract CommandFrame BuildResponse();

        /// <summary>Прерывает команду: ответ — код ошибки</summary>
        protected void SetError(ErrorCode error)
        {
            throw new RequestException(error);
        }

        private sealed class RequestException : Exception
        {
            public RequestException(ErrorCode error)
            {
                Error = error;
            }

            public ErrorCode Error { get; private set; }
        }
    }
}
