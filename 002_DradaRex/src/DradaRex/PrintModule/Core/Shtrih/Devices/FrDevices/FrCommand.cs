using System;
using System.Collections.Generic;
using System.Linq;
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

        protected FiscalRegister()
        {
            Fn = new FnEmulator();
        }

        /// <summary>Таблицы ФР</summary>
        public FrTables Tables { get; protected set; }

        /// <summary>ФН эмулятора</summary>
        public FnEmulator Fn { get; private set; }

        /// <summary>Подрежим ФР</summary>
        public SubMode SubMode
        {
            get { return DeviceMetrics.SubMode; }
        }

        /// <summary>Начинает чтение параметров запроса</summary>
        public void BeginRequest(ShtrihCommandStruct request)
        {
            _requestData = request.Data;
            _position = 0;
        }

        /// <summary>В запросе остались непрочитанные параметры</summary>
        public bool HasData
        {
            get { return _position < _requestData.Length; }
        }

        /// <summary>Следующий байт параметров запроса</summary>
        public byte GetByte()
        {
            if (_position >= _requestData.Length)
                throw new ShtrihCommandException(ResultCode.InvalidParameterValue);
            return _requestData[_position++];
        }

        /// <summary>Оставшиеся байты параметров запроса</summary>
        public byte[] GetBytes()
        {
            var rest = new byte[_requestData.Length - _position];
            Array.Copy(_requestData, _position, rest, 0, rest.Length);
            _position = _requestData.Length;
            return rest;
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
            : this(fr, status, new byte[0])
        {
        }

        /// <summary>Ответ с кодом ошибки и данными</summary>
        public Command(FiscalRegister fr, StatusResult status, byte[] data)
            : base(0, new[] { (byte)status }.Concat(data).ToArray())
        {
            Status = status;
        }

        /// <summary>Код ошибки ответа</summary>
        public StatusResult Status { get; private set; }
    }

    /// <summary>
    /// Команда, выполняемая над устройством: разбор полей запроса (<see cref="ParseData"/>), проверки состояния ФР
    /// и параметров, изменение состояния и следующий кадр — ответ (<see cref="GetNextCommand"/>). <see cref="Exec"/>
    /// прерывает команду с кодом ошибки.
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
            var pos = Device.DeviceState.CasheboxManager.StatePOS;
            Command next;
            try
            {
                if (Device.FindOperator(Device.GetInt32()) == null)
                    return new ShtrihCommandStruct(Request, ResultCode.InvalidPassword);
                ParseData();
                if (_requestFlags.Contains(RequestFlags.RequireSession) && !pos.IsSessionOpened)
                    return new ShtrihCommandStruct(Request, ResultCode.ShiftNotOpened);
                CheckState();
                CheckParameters();
                UpdateState();
                next = GetNextCommand();
            }
            catch (ShtrihCommandException e)
            {
                return new ShtrihCommandStruct(Request, e.ResultCode);
            }
            catch (StatusException e)
            {
                return new ShtrihCommandStruct(Request.CommandCode, new[] { (byte)e.Status });
            }
            if (_stateFlag == RequestFlags.ShiftClosed && pos.IsSessionOpened)
                pos.CloseSession(Device.DeviceMetrics.ShiftNumber);
            Dump(next);
            return new ShtrihCommandStruct(Request.CommandCode, next.Data);
        }

        /// <summary>Проверяет состояние ФР</summary>
        protected virtual void CheckState()
        {
        }

        /// <summary>Проверяет параметры запроса</summary>
        protected virtual void CheckParameters()
        {
        }

        /// <summary>Изменяет состояние ФР</summary>
        protected virtual void UpdateState()
        {
        }

        /// <summary>Пишет ответ в журнал</summary>
        protected virtual void Dump(Command command)
        {
        }

        /// <summary>Прерывает команду: ответ — код ошибки</summary>
        protected void Exec(StatusResult status)
        {
            throw new StatusException(status);
        }

        private sealed class StatusException : Exception
        {
            public StatusException(StatusResult status)
            {
                Status = status;
            }

            public StatusResult Status { get; private set; }
        }

        /// <summary>Разбирает поля запроса</summary>
        protected virtual void ParseData()
        {
        }

        /// <summary>Выполняет команду и возвращает ответ</summary>
        protected abstract Command GetNextCommand();
    }
}
