/*
 * Opens the cash drawer whose number is taken from acnmkx.fiqqtd() during parsing and passed to
 * acnmkx.feobdi.wftrst when the command runs.
 */
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Commands.Basic;
using DradaRex.PrintModule.Core.Shtrih.Results;

namespace DradaRex.PrintModule.Core.Commands
{
    [dyfmlx((ushort) 40, "Открыть денежный ящик", DradaRex.PrintModule.Core.Shtrih.Enums.InterceptorType.None, "1.12")]
    internal class OpenCashDrawerCommand : dyfmil<dyfmes> {
        private byte drawerNumber;

        public OpenCashDrawerCommand(dyfmbf xt, dyfmfz a)
            : base(xt, a) { }

        [dyfmlv("Number", dyfmlw.ptcask)]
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
            DrawerNumber = acnmkx.fiqqtd();
        }

        /// <summary>
        /// Returns the status vufrzp.wqgiut.hcqsvx whenever wftrst returns normally; this method
        /// does not check the drawer call's outcome.
        /// </summary>
        protected override dyfmfy ygxerq() {
            acnmkx.feobdi.wftrst(DrawerNumber);
            return new dyfmfy() { nqrqxw = vufrzp.wqgiut.hcqsvx };
        }
    }
}
