/*
 * Base class for emulated print commands. It refuses to run while the buffer's sub-mode reports
 * paper trouble. It then either prints from RAM or marks the line as handled, queuing
 * slip-document output for post-processing.
 */
using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.DAL.Entities;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Printable
{
    abstract class EmulatorPrintableCommand : EmulatorPrintableCommandBase<LineData>
    {
        protected EmulatorPrintableCommand(EmulatorFiscalRegistrator device, CommandBase cmd)
            : base(device, cmd)
        {
        }

        protected override void PrepareExecute()
        {
            base.PrepareExecute();

            // Both out-of-paper sub-modes raise NoPaper, while the state after active out-of-paper
            // raises LowPaper instead.
            if (Device.Buffer.SubMode == SubMode.PassiveOutOfPaper)
                ResultCode.NoPaper.ThrowError();

            if (Device.Buffer.SubMode == SubMode.ActiveOutOfPaper)
                ResultCode.NoPaper.ThrowError();

            if (Device.Buffer.SubMode == SubMode.AfterActiveOutOfPaper)
                ResultCode.LowPaper.ThrowError();
        }

        protected override void PrepareExecuteOperation()
        {
            base.PrepareExecuteOperation();

            bool isPrintMode = Device.Buffer.Mode.In(DeviceMode.PrintModes);

            // Outside the print modes the line is always printed from RAM.
            if (!isPrintMode)
            {
                result = PrintFromRam();
                return;
            }

            // Inside a print mode, an Origin value of 0 also sends the command to PrintFromRam.
            if (Device.Buffer[CommandParameterType.Origin] == 0)
            {
                result = PrintFromRam();
                return;
            }

            // Any other origin skips PrintFromRam and reports a zero result.
            result = new EmulatorCommandResult { Data = (byte)0 };

            // Only when SlipDocument equals 1 is the command queued for post-processing. Otherwise
            // it ends with the zero result alone.
            if (Device.Buffer[CommandParameterType.SlipDocument] == 1)
            {
                Device.Buffer.PostProcessing<EmulatorPrintableCommand>(this);
            }
        }
    }
}
