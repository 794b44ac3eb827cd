using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// <para>0xC5 Печать линии.</para>
    /// <list type="table">
    /// <listheader>
    /// <term>Формат команды</term>
    /// </listheader>
    /// <item><term>Код команды - 1 байт; 0xC5</term></item>
    /// <item><term>Количество повторов - 2 байта;</term></item>
    /// <item><term>
    /// Столбцы линии - каждый бит столбца: 0 - без линии, 1 - с линией -
    /// до конца команды;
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
    [Command((UInt16)0x00C5, "Печать линии", InterceptorType.None, "1.12")]
    internal class PrintLine: BaseGraphicsCommand
    {
        private Int16 m_Repeat;
        private Byte[] m_Data;

        public PrintLine(ShtrihPrinter device, CashDesc cashDesc)
            : base(device, cashDesc)
        {
            SupportedSubModes.Remove(KkmMode.PassiveReadOnlyEconomical);
        }

        /// <summary>
        /// повтор печати графики заданное количество раз
        /// </summary>
        [CommandParameter("Repeat", ParameterDataType.Default)]
        public Int16 Repeat 
        {
            get { return m_Repeat; }
            private set { m_Repeat = value; }
        }

        /// <summary>
        ///  Столбцы линии - каждые биты столбца: 0 - без линии, 1 - с линией
        /// </summary>
        public Byte[] Data
        {
            get { return m_Data; }
            private set { m_Data = value; }
        }

        protected override void ReadCommandParameters()
        {
            base.ReadCommandParameters();

            Repeat = RawReader.ReadInt16(2);
            Data = RawReader.ReadToEnd();
        }

        protected override CommandResult BuildGetResult()
        {
            PrinterDispatcher.Execute(() => Device.Printer.DrawHorisontalLine(Repeat, Data));

            return new CommandResult { ErrorCode = ErrorCodes.Success.Code };
        }
    }
}
