/*
 * Opens the cash drawer whose number is taken from RegisterView.fiqqtd() during parsing and passed to
 * RegisterView.feobdi.wftrst when the command runs.
 */
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Commands.Basic;
using DradaRex.PrintModule.Core.Shtrih.Results;

namespace DradaRex.PrintModule.Core.Commands
{
    [TapeCommandAttribute((ushort) 40, "Открыть денежный ящик", DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.None, "1.12")]
    internal class OpenCashDrawerCommand : DeviceControlCommand<ShtrihCashier> {
        private byte drawerNumber;

        public OpenCashDrawerCommand(CashboxFiscalRegister xt, TapeCommandFrame a)
            : base(xt, a) { }

        [TapeCommandParameterAttribute("Number", TapeParameterDataType.ptcask)]
        public byte DrawerNumber {
            get { return drawerNumber; }
            set { drawerNumber = value; }
        }

        /// <summary>
        /// The base step runs first, so DrawerNumber is taken only after whatever the base step
        /// takes.
        /// </summary>
        protected override void ygxerp() {
            base.ygxerp();
            DrawerNumber = RegisterView.fiqqtd();
        }

        /// <summary>
        /// Returns the status ShtrihReplyCode.NoErrors.CodeByte whenever wftrst returns normally; this method
        /// does not check the drawer call's outcome.
        /// </summary>
        protected override TapeCommandResult ygxerq() {
            RegisterView.feobdi.wftrst(DrawerNumber);
            return new TapeCommandResult() { ResultErrorCode = ShtrihReplyCode.NoErrors.CodeByte };
        }
    }
}
