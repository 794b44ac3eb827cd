/*
 * Base for command modes over dyfmes that check printer state: xtyaiu runs the paper checks in
 * hrwbus and then a sub-mode gate, while umblpb checks bol() and the sign of lofvmt.
 */
using DradaRex.PrintModule.Core.Shtrih.Enums;

internal abstract class dyfmjo : dyfmio<dyfmes> {
		protected dyfmjo(dyfmbf printer, dyfmfz command) : base(printer, command) {
		}

		protected override void xtyaiu() {
			base.xtyaiu();
			// Runs before the early return, so dyfmiu and dyfmjd still get the paper checks.
			this.hrwbus();
			if(this.acnmkx.feobdi == dyfmlr.mdajxs || this is dyfmiu || this is dyfmjd) {
				return;
			}
			this.tvxeqw(vufrzp.wqgiwa);
		}

		protected virtual void hrwbus() {
			if(this.acnmkx.feobdi == SubMode.PassiveOutOfPaper) {
				this.tvxeqw(vufrzp.wqgivv);
			}
			if(this.acnmkx.feobdi == SubMode.ActiveOutOfPaper) {
				this.tvxeqw(vufrzp.wqgivv);
			}
			if(this.acnmkx.feobdi == SubMode.AfterActiveOutOfPaper) {
				this.tvxeqw(vufrzp.wqgivm);
			}
		}

		protected override void umblpb() {
			base.umblpb();
			if(this.acnmkx.bol() == dyfmlr.mdajww) {
				this.tvxeqw(vufrzp.wqgiwj);
			}
			if(this.acnmkx.feobdi.lofvmt < 0) {
				this.tvxeqw(vufrzp.wqgivp);
			}
		}
}
