/*
 * Answers tape command 98 with fiscal memory totals from the last report. The constructor adds
 * mode oknjny. Parsing reads one request-type byte. The reply frame carries a no-error code, the
 * operator, and four totals scaled to integer units.
 */
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Tape
{
    [
        TapeCommandAttribute(
            98,
            "Запрос суммы записей в ФП",
            InterceptorType.ObveLin,
            "1.12"
        )
    ]
    internal class FiscalMemorySumRequestCommand : TapeCommandBase<ShtrihSeniorCashier>
    {
        private byte requestType;

        public FiscalMemorySumRequestCommand(CashboxFiscalRegister device, TapeCommandFrame frame) : base(device, frame)
        {
            CollectionAddHelper.bgukdo(RegisterView, FrCommandMode.oknjny);
        }

        [
            TapeCommandParameterAttribute("RequestType", TapeParameterDataType.ptcask)
        ]
        public byte RequestType
        {
            get
            {
                return requestType;
            }
            private set
            {
                requestType = value;
            }
        }

        protected override void ygxerp()
        {
            base.ygxerp();
            // RequestType is stored, but the reply below is built the same way whatever its value.
            RequestType = RegisterView.fiqqtd();
        }

        protected override TapeCommandFrame ygxero()
        {
            ConnectionState totals = RegisterView.feobdi.hnlvmw.pvcwpe;
            // Each total is multiplied by RegisterMultiplier and cast to ulong, which drops any
            // fraction. With a multiplier of 100, a total of 12.345 becomes 1234. The sell total
            // takes 8 bytes and the other three take 6 bytes each, in the order sell, buy, return
            // sell, return buy.
            return new TapeCommandFrame(RegisterView.RequestCommandCode, RegisterView.tghtdo(ShtrihReplyCode.NoErrors.CodeByte).tghtdo(ExecutingOperator.xssiuj).tghtdo((ulong)(totals.LastReportSellTotal * RegisterView.feobdi.RegisterMultiplier), 8).tghtdo((ulong)(totals.LastReportBuyTotal * RegisterView.feobdi.RegisterMultiplier), 6).tghtdo((ulong)(totals.LastReportReturnSellTotal * RegisterView.feobdi.RegisterMultiplier), 6).tghtdo((ulong)(totals.LastReportReturnBuyTotal * RegisterView.feobdi.RegisterMultiplier), 6).tghtdo());
        }
    }
}
