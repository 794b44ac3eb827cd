using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Drivers.Printers;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// <para>0x2F Печать строки данным шрифтом.</para>
    /// <list type="table">
    /// <listheader>
    /// <term>Формат команды</term>
    /// </listheader>
    /// <item><term>Код команды - 1 байт; 0x2F</term></item>
    /// <item><term>Флаги - 1 байт;</term></item>
    /// <item><term>Шрифт: 0-255 - 1 байт;</term></item>
    /// <item><term>Данные печати - до конца команды;</term></item>
    /// </list>
    /// <list type="table">
    /// <listheader>
    /// <term>Формат ответа</term>
    /// </listheader>
    /// <item><term>Код команды - 1 байт;</term></item>
    /// <item><term>
    /// Код ошибки - 1 байт. (смотри
    /// <see cref="ErrorDescriptions"/>);
    /// </term></item>
    /// <item><term>Порядковый номер оператора - 1 байт.</term></item>
    /// </list>
    /// </summary>
    [Command((UInt16)47, "Печать строки данным шрифтом", InterceptorType.None, "1.12")]
    internal class PrintStringWithFont : BasePrintLineCommand
    {
        private Byte m_Font;

        public PrintStringWithFont(ShtrihPrinter device, CashDesc cashDesc)
            : base(device, cashDesc)
        {
            SupportedSubModes.Remove(KkmMode.PassiveReadOnlyEconomical);
        }

        /// <summary>
        /// Шрифт: номер шрифта 0-255 (1 байт)
        /// </summary>
        [CommandParameter("Font", ParameterDataType.Default)]
        public Byte Font
        {
            get { return m_Font; }
            private set { m_Font = value; }
        }

        public override Boolean SetupCash { get { return true; } }

        protected override void ReadCommandParameters()
        {
            base.ReadCommandParameters();

            Flags = (PrintFlags)RawReader.ReadByte();
            Font = RawReader.ReadByte();
            Text = TextEncoder.Decode(RawReader.ReadToEnd());
        }

        protected override void ValidateParameters()
        {
            base.ValidateParameters();

            if (Device.Printer.MinFontNumber > Font || Font > Device.Printer.MaxFontNumber)
                RaiseError(ErrorCodes.InvalidParameter);
        }

        protected override CommandResult BuildGetResult()
        {
            PrinterFont font = Device.Printer.GetFont(Font);

            if (Text != null)
                PrinterDispatcher.Execute(() => Device.Printer.PrintText(font, Text));

            return new CommandResult { ErrorCode = ErrorCodes.Success.Code };
        }
    }
}
