using DradaRex.PrintModule.Core.Drivers;
using DradaRex.PrintModule.Core.Shtrih.Commands.Emulator;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Printable
{
    /// <summary>
    /// Печатающая команда эмулятора: проверка бумаги (<see cref="PrepareExecute"/>), выполнение, затем печать
    /// (<see cref="PrepareExecuteOperation"/>: из памяти ФР, <see cref="PrintFromRam"/>); ответ — код ошибки и номер оператора.
    /// </summary>
    internal abstract class EmulatorPrintableCommandBase<T> : EmulatorCommandBase<T>
    {
        protected EmulatorPrintableCommandBase(EmulatorFiscalRegistrator device, CommandBase cmd)
            : base(device, cmd)
        {
        }

        protected virtual void PrepareExecute()
        {
        }

        protected override EmulatorCommandResult Run()
        {
            PrepareExecute();
            return base.Run();
        }

        /// <summary>Печатает содержимое памяти ФР на принтере кассы</summary>
        protected EmulatorCommandResult PrintFromRam()
        {
            Device.Buffer.PrintRam();
            return new EmulatorCommandResult { Data = ResultCode.Success };
        }

        protected override CommandBase Repeat()
        {
            if (result.Code != 0)
                return new CommandBase(Device.Parser, new byte[] { result.Code });
            return new CommandBase(Device.Parser, Device.GetBuffer().Add(ResultCode.Success).Add(Operator).GetBytes());
        }
    }
}
