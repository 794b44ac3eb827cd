using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// <para>0xC1 Печать графики.</para>
    /// <list type="table">
    /// <listheader>
    /// <term>Формат команды</term>
    /// </listheader>
    /// <item><term>Код команды - 1 байт; 0xC1</term></item>
    /// <item><term>Строка 1-го прохода - (0..255) 1 байт;</term></item>
    /// <item><term>
    /// Строка 2-го прохода -
    /// (0..255) 1 байт;
    /// </term></item>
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
    [Command((UInt16)0x00C1, "Печать графики", InterceptorType.None, "1.12")]
    internal class PrintGraphics: BaseGraphicsCommand
    {
        private Byte m_Start;
        private Byte m_End;

        public PrintGraphics(ShtrihPrinter device, CashDesc cashDesc)
            : base(device, cashDesc)
        {
            SupportedSubModes.Remove(KkmMode.PassiveReadOnlyEconomical);
        }

        /// <summary>
        /// Строка 1-го прохода
        /// </summary>
        [CommandParameter("Start", ParameterDataType.Default)]
        public Byte Start
        {
            get { return m_Start; }
            private set { m_Start = value; }
        }

        /// <summary>
        /// Строка 2-го прохода
        /// </summary>
        [CommandParameter("End", ParameterDataType.Default)]
        public Byte End
        {
            get { return m_End; }
            private set { m_End = value; }
        }

        protected override void ReadCommandParameters()
        {
            base.ReadCommandParameters();

            Start = RawReader.ReadByte();
            End = RawReader.ReadByte();
        }

        protected override CommandResult BuildGetResult()
        {
            PrinterDispatcher.Execute(() => Device.Printer.PrintRasterData(Start, End));

            return new CommandResult { ErrorCode = ErrorCodes.Success.Code };
        }
    }
}
