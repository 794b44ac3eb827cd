/*
 * Emulates command 194 by reading a five-byte barcode value after the base parameters, turning it
 * into a long and saving it in the device buffer through GlobalHelper.Invoke, then replying with
 * success whatever the save does.
 */
using System;
using DradaRex.PrintModule.Core.Shtrih.Commands.Printable;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Emulator
{
    [Command(194, "Печать штрих-кода", InterceptorType.None, "1.12")]
    class EmulatorPrintBarcodeCommand : EmulatorPrintableCommand
    {
        public EmulatorPrintBarcodeCommand(EmulatorFiscalRegistrator device, CommandBase cmd) : base(device, cmd)
        {
        }

        public byte[] BarcodeData { get; private set; }

        /// <summary>
        /// Recomputed from BarcodeData on every read, so it depends on DecodeParameters having run
        /// first.
        /// </summary>
        [CommandParameter("Code", CommandParameterDirection.Output)]
        public long Code => ByteConverter.ToLong(BarcodeData);

        protected override void DecodeParameters()
        {
            base.DecodeParameters();

            // The base parameters are read first so that these five bytes come from the right
            // offset in the request.
            BarcodeData = this.ReadBytes(5);
        }

        protected override EmulatorCommandResult Execute()
        {
            GlobalHelper.Invoke(
                () => Device.Buffer.SaveBarcode(Code)
            );

            return new EmulatorCommandResult { Data = ResultCode.Success };
        }
    }
}
