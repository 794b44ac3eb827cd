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
            CollectionAddHelper.bgukdo(acnmkx, FrCommandMode.oknjny);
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
            RequestType = acnmkx.fiqqtd();
        }

        protected override TapeCommandFrame ygxero()
        {
            ConnectionState totals = acnmkx.feobdi.hnlvmw.pvcwpe;
            return new TapeCommandFrame(acnmkx.lhjddj, acnmkx.tghtdo(ShtrihReplyCode.wqgiut.hcqsvx).tghtdo(rmhjoi.xssiuj).tghtdo((ulong)(totals.gavfvj * acnmkx.feobdi.RegisterMultiplier), 8).tghtdo((ulong)(totals.gavfvk * acnmkx.feobdi.RegisterMultiplier), 6).tghtdo((ulong)(totals.gavfvl * acnmkx.feobdi.RegisterMultiplier), 6).tghtdo((ulong)(totals.gavfvm * acnmkx.feobdi.RegisterMultiplier), 6).tghtdo());
        }
    }
}
