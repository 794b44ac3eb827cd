using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// <para>0xC3 Печать расширенной графики.</para>
    /// <list type="table">
    /// <listheader>
    /// <term>Формат команды</term>
    /// </listheader>
    /// <item><term>Код команды - 1 байт; 0xC3</term></item>
    /// <item><term>
    /// Строка 1-го прохода - 2 байта;
    /// </term></item>
    /// <item><term>
    /// Строка 2-го прохода - 2 байта;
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
    [Command((UInt16)0x00C3, "Печать расширенной графики", InterceptorType.None, "1.12")]
    internal class PrintExtendedGraphics : BaseGraphicsCommand
    {
        private Int16 m_Start;
        private Int16 m_End;

        public PrintExtendedGraphics(ShtrihPrinter device, CashDesc cashDesc)
            : base(device, cashDesc)
        {
            SupportedSubModes.Remove(KkmMode.PassiveReadOnlyEconomical);
        }

        /// <summary>
        /// Строка 1-го прохода
        /// </summary>
        [CommandParameter("Start", ParameterDataType.Default)]
        public Int16 Start
        {
            get { return m_Start; }
            private set { m_Start = value; }
        }

        /// <summary>
        /// Строка 2-го прохода
        /// </summary>
        [CommandParameter("End", ParameterDataType.Default)]
        public Int16 End
        {
            get { return m_End; }
            private set { m_End = value; }
        }

        protected override void ReadCommandParameters()
        {
            base.ReadCommandParameters();

            Start = RawReader.ReadInt16(2);
            End = RawReader.ReadInt16(2);
        }

        protected override CommandResult BuildGetResult()
        {
            PrinterDispatcher.Execute(() => Device.Printer.PrintRasterData(Start, End));

            return new CommandResult { ErrorCode = ErrorCodes.Success.Code };
        }
    }
}
