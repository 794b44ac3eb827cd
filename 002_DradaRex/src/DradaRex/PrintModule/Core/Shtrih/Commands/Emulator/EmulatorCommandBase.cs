using System;
using DradaRex.PrintModule.Core.Drivers;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>Результат команды эмулятора: код ошибки и данные ответа (и у печатающих команд, Printable)</summary>
    internal class EmulatorCommandResult
    {
        public byte Code { get; set; }

        public object Data { get; set; }
    }
}

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Emulator
{
    /// <summary>Направление параметра команды эмулятора</summary>
    internal enum CommandParameterDirection
    {
        Input,
        Output
    }

    /// <summary>Параметр команды эмулятора</summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class CommandParameterAttribute : Attribute
    {
        public CommandParameterAttribute(string name, CommandParameterDirection direction)
        {
            Name = name;
            Direction = direction;
        }

        public string Name { get; private set; }

        public CommandParameterDirection Direction { get; private set; }
    }

    /// <summary>
    /// Команда эмулятора ФР: пароль оператора, параметры (<see cref="DecodeParameters"/>), проверка подрежима
    /// (<see cref="CheckSubMode"/>), выполнение и ответ (<see cref="Repeat"/>).
    /// </summary>
    internal abstract class EmulatorCommand : ShtrihCommand
    {
        protected EmulatorCommandResult result;

        protected EmulatorCommand(EmulatorFiscalRegistrator device, CommandBase cmd)
            : base((ShtrihDevice)device, (ShtrihCommandStruct)cmd)
        {
        }

        /// <summary>ФР эмулятора</summary>
        protected new EmulatorFiscalRegistrator Device
        {
            get { return base.Device; }
        }

        /// <summary>Команда выполняется и без подкладного документа</summary>
        public virtual bool IgnoreSlipOut
        {
            get { return true; }
        }

        public override ShtrihCommandStruct Execute()
        {
            base.Device.BeginRequest(Request);
            try
            {
                var number = base.Device.FindOperator(base.Device.GetInt32());
                if (number == null)
                    ResultCode.InvalidPassword.ThrowError();
                Operator = number.Value;
                DecodeParameters();
                CheckSubMode();
                result = Run();
            }
            catch (ShtrihCommandException e)
            {
                result = new EmulatorCommandResult { Code = e.ResultCode.Code };
            }
            if (result != null && result.Code != 0)
                return new ShtrihCommandStruct(Request.CommandCode, new[] { result.Code });
            return new ShtrihCommandStruct(Request.CommandCode, Repeat().Data);
        }

        /// <summary>Следующий байт параметров</summary>
        protected byte ReadByte()
        {
            return base.Device.GetByte();
        }

        /// <summary>Следующие count байтов параметров</summary>
        protected byte[] ReadBytes(int count)
        {
            var data = new byte[count];
            for (int i = 0; i < count; i++)
                data[i] = base.Device.GetByte();
            return data;
        }

        /// <summary>Номер оператора по паролю команды</summary>
        protected byte Operator { get; private set; }

        /// <summary>Читает параметры команды</summary>
        protected virtual void DecodeParameters()
        {
        }

        /// <summary>Проверяет, что команда выполнима в подрежиме ФР</summary>
        protected virtual void CheckSubMode()
        {
        }

        /// <summary>Выполняет команду</summary>
        protected abstract EmulatorCommandResult Run();

        /// <summary>Кадр ответа</summary>
        protected abstract CommandBase Repeat();
    }

    /// <summary>
    /// Команда эмулятора ФР с данными ответа вида <typeparamref name="T"/> (<see cref="Parameters"/>): выполнение,
    /// затем операция после него (<see cref="PrepareExecuteOperation"/>: печать, регистры).
    /// </summary>
    internal abstract class EmulatorCommandBase<T> : EmulatorCommand
    {
        protected EmulatorCommandBase(EmulatorFiscalRegistrator device, CommandBase cmd)
            : base(device, cmd)
        {
        }

        /// <summary>Данные ответа команды</summary>
        protected T Parameters { get; set; }

        protected virtual void PrepareExecuteOperation()
        {
        }

        protected override EmulatorCommandResult Run()
        {
            result = null;
            var executed = Execute();
            PrepareExecuteOperation();
            return result ?? executed;
        }

        /// <summary>Выполняет команду</summary>
        protected new abstract EmulatorCommandResult Execute();
    }
}
