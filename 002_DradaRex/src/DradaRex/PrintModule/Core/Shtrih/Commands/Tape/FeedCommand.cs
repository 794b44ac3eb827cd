using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.Tape
{
    [
        TapeCommandAttribute(
            41,
            "Протяжка",
            InterceptorType.None,
            "1.12"
        )
    ]
    internal class FeedCommand : TapeResultCommand<ShtrihCashier>
    {
        private FeedTapeFlags tape;

        private byte lines;

        public FeedCommand(CashboxFiscalRegister device, TapeCommandFrame frame) : base(device, frame)
        {
            acnmkx.Remove(FrCommandMode.mdajwy);
            acnmkx.Remove(FrCommandMode.mdajwz);
            acnmkx.Remove(FrCommandMode.mdajxa);
            acnmkx.Remove(FrCommandMode.mdajxb);
            acnmkx.Remove(FrCommandMode.mdajxd);
            acnmkx.Remove(FrCommandMode.mdajxe);
        }

        [
            TapeCommandParameterAttribute("Tape", TapeParameterDataType.ptcask)
        ]
        public FeedTapeFlags Tape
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
            TapeCommandParameterAttribute("Lines", TapeParameterDataType.ptcask)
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
                this.tvxeqw(ShtrihReplyCode.wqgivv);
            }
            if (acnmkx.feobdi == SubMode.ActiveOutOfPaper)
            {
                this.tvxeqw(ShtrihReplyCode.wqgivv);
            }
            if (acnmkx.feobdi == SubMode.AfterActiveOutOfPaper)
            {
                this.tvxeqw(ShtrihReplyCode.wqgivm);
            }
        }

        protected override void ygxerp()
        {
            base.ygxerp();
            Tape = (FeedTapeFlags)this.acnmkx.fiqqtd();
            Lines = acnmkx.fiqqtd();
        }

        protected override TapeCommandResult ygxerq()
        {
            if (Tape.HasFlag(FeedTapeFlags.juggrg))
            {
                DeferredActions.Run(FeedLines);
            }
            return new TapeCommandResult
            {
                nqrqxw = ShtrihReplyCode.wqgiut.hcqsvx
            };
        }

        private void FeedLines()
        {
            acnmkx.feobdi.FeedReceiptTape(Lines);
        }
    }
}
