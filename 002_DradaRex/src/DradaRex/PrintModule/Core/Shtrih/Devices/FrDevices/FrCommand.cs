using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Bases.Content;
using DradaRex.PrintModule.Core.Serial;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using StatusResult = DradaRex.PrintModule.Devices.Shtrih.Enums.StatusResult;

namespace DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices
{
    /// <summary>
    /// Атрибут команды ФР, выполняемой над устройством (<see cref="Command{T}"/>).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class IOInterceptorAttribute : CommandAttribute
    {
        public IOInterceptorAttribute(ushort code, string name, InterceptorType interceptorType, string version)
            : base(code, name, interceptorType, version)
        {
        }
    }

    /// <summary>
    /// Поле команды ФР.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class DataContractAttribute : Attribute
    {
        public DataContractAttribute(string name, DataContractTags tags)
        {
            Name = name;
            Tags = tags;
        }

        public string Name { get; private set; }

        public DataContractTags Tags { get; private set; }
    }

    /// <summary>
    /// Фискальный регистратор, над которым выполняются команды: чтение параметров запроса.
    /// </summary>
    internal abstract partial class FiscalRegister : CommandQueue
    {
        private byte[] _requestData = new byte[0];
        private int _position;

        /// <summary>Начинает чтение параметров запроса</summary>
        public void BeginRequest(ShtrihCommandStruct request)
        {
            _requestData = request.Data;
            _position = 0;
        }

        /// <summary>Следующий байт параметров запроса</summary>
        public byte GetByte()
        {
            if (_position >= _requestData.Length)
                throw new ShtrihCommandException(ResultCode.InvalidParameterValue);
            return _requestData[_position++];
        }
    }

    /// <summary>
    /// Кадр команды ФР: запрос или ответ с кодом ошибки.
    /// </summary>
    internal class Command : MessageOut
    {
        protected Command(ushort command, byte[] data)
            : base(command, data)
        {
        }

        /// <summary>Ответ с кодом ошибки</summary>
        public Command(FiscalRegister fr, StatusResult status)
            : base(0, new[] { (byte)status })
        {
            Status = status;
        }

        /// <summary>Код ошибки ответа</summary>
        public StatusResult Status { get; private set; }
    }

    /// <summary>
    /// Команда, выполняемая над устройством: разбор полей запроса (<see cref="ParseData"/>) и следующий кадр — ответ
    /// (<see cref="GetNextCommand"/>).
    /// </summary>
    internal abstract class Command<TResult> : ShtrihCommand
    {
        protected readonly ICollection<RequestFlags> _requestFlags = new List<RequestFlags>();

        protected Command(FiscalRegister fr, Command awaiter)
            : base((ShtrihDevice)fr, (ShtrihCommandStruct)awaiter)
        {
        }

        /// <summary>ФР</summary>
        protected FiscalRegister FR
        {
            get { return Device; }
        }

        /// <summary>Состояние, в которое команда переводит ФР</summary>
        protected RequestFlags? _stateFlag;

        public override ShtrihCommandStruct Execute()
        {
            Device.BeginRequest(Request);
            Command next;
            try
            {
                if (Device.FindOperator(Device.GetInt32()) == null)
                    return new ShtrihCommandStruct(Request, ResultCode.InvalidPassword);
                ParseData();
                var pos = Device.DeviceState.CasheboxManager.StatePOS;
                if (_requestFlags.Contains(RequestFlags.RequireSession) && !pos.IsSessionOpened)
                    return new ShtrihCommandStruct(Request, ResultCode.ShiftNotOpened);
                next = GetNextCommand();
                if (_stateFlag == RequestFlags.ShiftClosed && pos.IsSessionOpened)
                    pos.CloseSession(Device.DeviceMetrics.ShiftNumber);
            }
            catch (ShtrihCommandException e)
            {
                return new ShtrihCommandStruct(Request, e.ResultCode);
            }
            return new ShtrihCommandStruct(Request.CommandCode, new[] { (byte)next.Status });
        }

        /// <summary>Разбирает поля запроса</summary>
        protected virtual void ParseData()
        {
        }

        /// <summary>Выполняет команду и возвращает ответ</summary>
        protected abstract Command GetNextCommand();
    }
}
