/*
 * Emulates command 38. It reads one font byte, rejects fonts outside the range the buffer allows,
 * and looks up that font's metrics through FontCode and GetFontData. Repeat turns the result into
 * a reply of four fields, or into a single error byte.
 */
using System;
using System.Text;
using DradaRex.PrintModule.Core.Drivers;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Emulator
{
    [Command(38, "Прочитать параметры шрифта", InterceptorType.None, "1.12")]
    class EmulatorReadFontParametersCommand : EmulatorCommandBase<FontData>
    {
        public EmulatorReadFontParametersCommand(EmulatorFiscalRegistrator device, CommandBase cmd) : base(device, cmd)
        {
        }

        public override bool IgnoreSlipOut => false;

        [CommandParameter("Font", CommandParameterDirection.Output)]
        protected byte Font { get; set; }

        protected override void DecodeParameters()
        {
            base.DecodeParameters();

            Font = this.ReadByte();
        }

        /// <summary>
        /// The font byte is accepted only when it lies between Device.Buffer.Font and FontCount,
        /// both ends included. With Font 1 and FontCount 7, the values 1 to 7 pass, while 0 and 8
        /// raise IncorrectSubMode.
        /// </summary>
        protected override void CheckSubMode()
        {
            base.CheckSubMode();

            if (Device.Buffer.Font > Font || Font > Device.Buffer.FontCount)
                ResultCode.IncorrectSubMode.ThrowError();
        }

        protected override EmulatorCommandResult Execute()
        {
            var response = Device.Buffer.GetFontData(Device.Buffer.FontCode(Font));
            // The empty-line value comes from the buffer itself, not from the per-font data.
            byte empty = Device.Buffer.EmptyLine;

            return new EmulatorCommandResult
            {
                Data = new FontParameters { StringLength = response.StringLength, Charwidth = response.Charwidth, Charheight = response.Charheight, EmptyLine = empty },
            };
        }

        protected override CommandBase Repeat()
        {
            // On any nonzero result code the reply is just that one byte, with no font fields.
            if (result.Code != 0)
                return new CommandBase(Device.Parser, new byte[] { result.Code });

            var data = (FontParameters)result.Data;

            // The field order here fixes the reply layout: success, string length, char width,
            // char height, then empty line.
            return new CommandBase(
                Device.Parser,
                Device.GetBuffer()
                    .Add(ResultCode.Success)
                    .Add(data.StringLength)
                    .Add(data.Charwidth)
                    .Add(data.Charheight)
                    .Add(data.EmptyLine)
                    .GetBytes()
                );
        }
    }
}
