using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// <para>0x12 Печать жирной строки.</para>
    /// <list type="table">
    /// <listheader>
    /// <term>Формат команды</term>
    /// </listheader>
    /// <item><term>Код команды - 1 байт; 0x12</term></item>
    /// <item><term>Флаги - 1 байт;</term></item>
    /// <item><term>Данные печати - до конца команды.</term></item>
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
    [Command((UInt16)0x0012, "Печать жирной строки", InterceptorType.None, "1.12")]
    internal class PrintBoldLine : BasePrintLineCommand
    {
        public PrintBoldLine(ShtrihPrinter device, CashDesc cashDesc)
            : base(device, cashDesc)
        {
            SupportedSubModes.Remove(KkmMode.PassiveReadOnlyEconomical);
            SupportedSubModes.Remove(KkmMode.PassiveReadOnlyFiscal);
        }

        protected override void ReadCommandParameters()
        {
            base.ReadCommandParameters();

            Flags = (PrintFlags)RawReader.ReadByte();
            Text = TextEncoder.Decode(RawReader.ReadToEnd());
        }

        protected override CommandResult BuildGetResult()
        {
            if (Text != null)
            {
                PrinterDispatcher.Execute(() => Device.Printer.PrintBoldText(Text));
            }

            return new CommandResult { ErrorCode = ErrorCodes.Success.Code };
        }

    }
}
