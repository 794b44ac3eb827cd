using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// <para>0xC4 Загрузка расширенной графики.</para>
    /// <list type="table">
    /// <listheader>
    /// <term>Формат команды</term>
    /// </listheader>
    /// <item><term>Код команды - 1 байт; 0xC4</term></item>
    /// <item><term>
    /// Номер строки графического изображения:
    /// 0-255  (UINT16) - 2 байта;
    /// </term></item>
    /// <item><term>Данные графического изображения - 40 байт.</term></item>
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
    [Command((UInt16)0x00C4, "Загрузка расширенной графики", InterceptorType.None, "1.12")]
    internal class LoadExtendedGraphicsData : BaseSetupCashCommand<ShtrihKkm>
    {
        private Int16 m_Line;
        private Byte[] m_Data;

        public LoadExtendedGraphicsData(ShtrihPrinter device, CashDesc cashDesc)
            : base(device, cashDesc)
        {
            SupportedSubModes.Remove(KkmMode.PassiveReadOnlyEconomical);
        }

        /// <summary>
        /// Номер строки графического изображения (2 байта)
        /// </summary>
        [CommandParameter("Line", ParameterDataType.Default)]
        public Int16 Line
        {
            get { return m_Line; }
            private set { m_Line = value; }
        }

        /// <summary>
        /// Данные графического изображения
        /// </summary>
        public Byte[] Data
        {
            get { return m_Data; }
            private set { m_Data = value; }
        }

        protected override void ReadCommandParameters()
        {
            base.ReadCommandParameters();

            Line = RawReader.ReadInt16(2);
            Data = RawReader.ReadBytes(40);
        }

        protected override CommandResult BuildGetResult()
        {
            PrinterDispatcher.Execute(() => Device.Printer.PutRasterData(Line, Data));
            return new CommandResult { ErrorCode = ErrorCodes.Success.Code };
        }
    }
}
