/*
 * Handles tape command 41, which feeds the receipt tape by a requested number of lines. The
 * constructor drops six modes from RegisterView. The validation step rejects out-of-paper
 * submodes. Parsing then reads a flag byte and a line count. Execution queues the feed through
 * DeferredActions and replies with no error at once, before the feed has necessarily happened.
 */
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
            RegisterView.Remove(FrCommandMode.mdajwy);
            RegisterView.Remove(FrCommandMode.mdajwz);
            RegisterView.Remove(FrCommandMode.mdajxa);
            RegisterView.Remove(FrCommandMode.mdajxb);
            RegisterView.Remove(FrCommandMode.mdajxd);
            RegisterView.Remove(FrCommandMode.mdajxe);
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
            // The three submode checks compare one value, so at most one of them matches.
            if (RegisterView.feobdi == SubMode.PassiveOutOfPaper)
            {
                this.tvxeqw(ShtrihReplyCode.NoReceiptTape);
            }
            if (RegisterView.feobdi == SubMode.ActiveOutOfPaper)
            {
                this.tvxeqw(ShtrihReplyCode.NoReceiptTape);
            }
            // After an active out-of-paper state the device expects print continuation, so this
            // case gets its own reply code.
            if (RegisterView.feobdi == SubMode.AfterActiveOutOfPaper)
            {
                this.tvxeqw(ShtrihReplyCode.WaitingForPrintContinuation);
            }
        }

        protected override void ygxerp()
        {
            base.ygxerp();
            // The flags must be read before the count because each fiqqtd call consumes the next
            // byte of the frame.
            Tape = (FeedTapeFlags)this.RegisterView.fiqqtd();
            Lines = RegisterView.fiqqtd();
        }

        protected override TapeCommandResult ygxerq()
        {
            // Without this flag nothing is fed, yet the reply still reports success.
            if (Tape.HasFlag(FeedTapeFlags.juggrg))
            {
                DeferredActions.Run(FeedLines);
            }
            return new TapeCommandResult
            {
                ResultErrorCode = ShtrihReplyCode.NoErrors.CodeByte
            };
        }

        private void FeedLines()
        {
            // Reads Lines when the action actually runs, which may be later if a drain loop is
            // active.
            RegisterView.feobdi.FeedReceiptTape(Lines);
        }
    }
}
