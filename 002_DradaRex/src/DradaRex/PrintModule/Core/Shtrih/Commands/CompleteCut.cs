using System;
using System.Collections.Generic;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// <para>0x25 Отрезка чека.</para>
    /// <list type="table">
    /// <listheader>
    /// <term>Формат команды</term>
    /// </listheader>
    /// <item><term>Код команды - 1 байт; 0x25</term></item>
    /// <item><term>Тип отрезки - 1 байт.</term></item>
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
    [Command((UInt16)0x0025, "Отрезка чека", InterceptorType.None, "1.12")]
    internal class CompleteCut : BaseSetupCashCommand<ShtrihKkm>
    {
        private CutMode m_CutMode;
        public CompleteCut(ShtrihPrinter device, CashDesc cashDesc)
            : base(device, cashDesc)
        {
            SupportedSubModes.Remove(KkmMode.PassiveReadOnly);
            SupportedSubModes.Remove(KkmMode.PassiveReadOnlyEconomical);
        }

        /// <summary>
        /// Тип отрезки: полная или неполная (1 байт)
        /// </summary>
        [CommandParameter("CutMode", ParameterDataType.Default)]
        public CutMode CutMode
        {
            get { return m_CutMode; }
            private set { m_CutMode = value; }
        }

        /// <summary>
        /// Имеются чековые данные в операционном буфере: Да
        /// </summary>
        public override Boolean SetupCash { get { return true; } }

        protected override void ValidatePreState()
        {
            base.ValidatePreState();

            if (Device.SubMode == SubMode.PassiveOutOfPaper)
                RaiseError(ErrorCodes.NoPaper);

            if (Device.SubMode == SubMode.ActiveOutOfPaper)
                RaiseError(ErrorCodes.PrintingInProgress);

            if (Device.SubMode == SubMode.AfterActiveOutOfPaper)
                RaiseError(ErrorCodes.WaitingForContinue);
        }

        protected override void ValidateParameters()
        {
            base.ValidateParameters();

            Boolean documentOpened = ModeHelper.IsDocumentOpened(Device.Mode);
            if (!documentOpened && Device.Mode.In(KkmMode.CutDeniedModes))
                RaiseError(ErrorCodes.CommandNotSupportedInMode);

            if (!CutMode.In(new[] { CutMode.Full, CutMode.Partial }))
                RaiseError(ErrorCodes.InvalidParameter);
        }

        protected override void ReadCommandParameters()
        {
            base.ReadCommandParameters();

            CutMode = (CutMode)RawReader.ReadByte();
        }

        protected override CommandResult BuildGetResult()
        {
            PrinterDispatcher.Execute(() =>
            {
                if (ModeHelper.IsReceiptOpened(Device.Mode))
                {
                    Device.Printer.CutAfterReceipt(GetCutType());
                    return;
                }

                Device.Printer.Cut(GetCutType());
            });

            return new CommandResult { ErrorCode = ErrorCodes.Success.Code };
        }

        private PaperCutType GetCutType()
        {
            CutMode cutMode = CutMode;
            if (cutMode == CutMode.Full)
                return PaperCutType.Full;
            if (cutMode == CutMode.Partial)
                return PaperCutType.Partial;
            return PaperCutType.None;
        }
    }
}
