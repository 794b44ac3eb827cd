using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Tape
{
    [
        dyfmlx(
            98,
            "Запрос суммы записей в ФП",
            InterceptorType.ObveLin,
            "1.12"
        )
    ]
    internal class FiscalMemorySumRequestCommand : dyfmio<dyfmer>
    {
        private byte requestType;

        public FiscalMemorySumRequestCommand(dyfmbf device, dyfmfz frame) : base(device, frame)
        {
            nmdmiw.bgukdo(acnmkx, dyfmlr.oknjny);
        }

        [
            dyfmlv("RequestType", dyfmlw.ptcask)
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

        protected override dyfmfz ygxero()
        {
            dyfmoy totals = acnmkx.feobdi.hnlvmw.pvcwpe;
            return new dyfmfz(acnmkx.lhjddj, acnmkx.tghtdo(vufrzp.wqgiut.hcqsvx).tghtdo(rmhjoi.xssiuj).tghtdo((ulong)(totals.gavfvj * acnmkx.feobdi.RegisterMultiplier), 8).tghtdo((ulong)(totals.gavfvk * acnmkx.feobdi.RegisterMultiplier), 6).tghtdo((ulong)(totals.gavfvl * acnmkx.feobdi.RegisterMultiplier), 6).tghtdo((ulong)(totals.gavfvm * acnmkx.feobdi.RegisterMultiplier), 6).tghtdo());
        }
    }
}
