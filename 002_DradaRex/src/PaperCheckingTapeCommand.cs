/*
 * Base for command modes over ShtrihCashier that check printer state: xtyaiu runs the paper checks in
 * CheckPaperState and then a sub-mode gate, while umblpb checks bol() and the sign of lofvmt.
 */
using DradaRex.PrintModule.Core.Shtrih.Enums;

internal abstract class PaperCheckingTapeCommand : TapeCommandBase<ShtrihCashier> {
		protected PaperCheckingTapeCommand(CashboxFiscalRegister printer, TapeCommandFrame command) : base(printer, command) {
		}

		protected override void xtyaiu() {
			base.xtyaiu();
			// Runs before the early return, so OpenReceiptCommandModel and SaleCommandModel still get the paper checks.
			this.CheckPaperState();
			if(this.acnmkx.feobdi == FrCommandMode.mdajxs || this is OpenReceiptCommandModel || this is SaleCommandModel) {
				return;
			}
			this.tvxeqw(ShtrihReplyCode.wqgiwa);
		}

		protected virtual void CheckPaperState() {
			if(this.acnmkx.feobdi == SubMode.PassiveOutOfPaper) {
				this.tvxeqw(ShtrihReplyCode.wqgivv);
			}
			if(this.acnmkx.feobdi == SubMode.ActiveOutOfPaper) {
				this.tvxeqw(ShtrihReplyCode.wqgivv);
			}
			if(this.acnmkx.feobdi == SubMode.AfterActiveOutOfPaper) {
				this.tvxeqw(ShtrihReplyCode.wqgivm);
			}
		}

		protected override void umblpb() {
			base.umblpb();
			if(this.acnmkx.bol() == FrCommandMode.mdajww) {
				this.tvxeqw(ShtrihReplyCode.wqgiwj);
			}
			if(this.acnmkx.feobdi.lofvmt < 0) {
				this.tvxeqw(ShtrihReplyCode.wqgivp);
			}
		}
}
