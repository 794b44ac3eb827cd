using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Tape
{
    [
        dyfmlx(
            41,
            "Протяжка",
            InterceptorType.None,
            "1.12"
        )
    ]
    internal class FeedCommand : dyfmkm<dyfmes>
    {
        private dyfmlu tape;

        private byte lines;

        public FeedCommand(dyfmbf device, dyfmfz frame) : base(device, frame)
        {
            acnmkx.Remove(dyfmlr.mdajwy);
            acnmkx.Remove(dyfmlr.mdajwz);
            acnmkx.Remove(dyfmlr.mdajxa);
            acnmkx.Remove(dyfmlr.mdajxb);
            acnmkx.Remove(dyfmlr.mdajxd);
            acnmkx.Remove(dyfmlr.mdajxe);
        }

        [
            dyfmlv("Tape", dyfmlw.ptcask)
        ]
        public dyfmlu Tape
        {
            get
            {
                return tape;
            }
            private set
            {
                tape = value;
            }
        }

        [
            dyfmlv("Lines", dyfmlw.ptcask)
        ]
        public byte Lines
        {
            get
            {
                return lines;
            }
            private set
            {
                lines = value;
            }
        }

        protected override void xtyaiu()
        {
            base.xtyaiu();
            if (acnmkx.feobdi == SubMode.PassiveOutOfPaper)
            {
                this.tvxeqw(vufrzp.wqgivv);
            }
            if (acnmkx.feobdi == SubMode.ActiveOutOfPaper)
            {
                this.tvxeqw(vufrzp.wqgivv);
            }
            if (acnmkx.feobdi == SubMode.AfterActiveOutOfPaper)
            {
                this.tvxeqw(vufrzp.wqgivm);
            }
        }

        protected override void ygxerp()
        {
            base.ygxerp();
            Tape = (dyfmlu)this.acnmkx.fiqqtd();
            Lines = acnmkx.fiqqtd();
        }

        protected override dyfmfy ygxerq()
        {
            if (Tape.HasFlag(dyfmlu.juggrg))
            {
                DeferredActions.Run(FeedLines);
            }
            return new dyfmfy
            {
                nqrqxw = vufrzp.wqgiut.hcqsvx
            };
        }

        private void FeedLines()
        {
            acnmkx.feobdi.factlq(Lines);
        }
    }
}
