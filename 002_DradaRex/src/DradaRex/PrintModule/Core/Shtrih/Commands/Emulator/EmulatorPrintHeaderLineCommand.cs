/*
 * Emulates command 24 without doing work in Execute. PrepareExecuteOperation adds one to the
 * operation register op and queues the command for post-processing. Repeat then builds the reply
 * from success, the header-line flags and the register value minus one.
 */
using System;
using DradaRex.PrintModule.Core.Drivers;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.DAL.Entities;
using DradaRex.PrintModule.DAL.Entities.Registers;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Emulator
{
    [Command(24, "Печать заголовка документа", InterceptorType.None, "1.12")]
    partial class EmulatorPrintHeaderLineCommand : EmulatorCommandBase<LineData>
    {
        OperationRegister op;

        public EmulatorPrintHeaderLineCommand(EmulatorFiscalRegistrator device, CommandBase cmd) : base(device, cmd)
        {
        }

        public override bool IgnoreSlipOut => false;
        
        [CommandParameter("Header", CommandParameterDirection.Output)]
        public string Header { get; private set; }

        [CommandParameter("Number", CommandParameterDirection.Output)]
        public short Number { get; private set; }

        protected override EmulatorCommandResult Execute()
        {
            // No result is produced here; the command's effect comes from PrepareExecuteOperation
            // instead.
            return null;
        }

        protected override void PrepareExecuteOperation()
        {
            base.PrepareExecuteOperation();

            Device.Buffer.Ops.Add(op, (ushort)1);
            //Device.Buffer = null;

            Device.Buffer.PostProcessing<EmulatorPrintHeaderLineCommand>(this);
        }

        protected override CommandBase Repeat()
        {
            return new CommandBase(
                Device.Parser,
                Device.GetBuffer()
                    .Add(ResultCode.Success)
                    .Add(((HeaderLineData)Parameters).Flags)
                    .Add((ushort)(op.Value - 1))
                    .GetBytes()
                );
        }
    }
}
