/*
 * Base for command modes over ShtrihCashier that check printer state: xtyaiu runs the paper checks in
 * CheckPaperState and then a sub-mode gate, while umblpb checks bol() and the sign of LatestDocumentNumber.
 */
using DradaRex.PrintModule.Core.Shtrih.Enums;

internal abstract class PaperCheckingTapeCommand : TapeCommandBase<ShtrihCashier> {
		protected PaperCheckingTapeCommand(CashboxFiscalRegister printer, TapeCommandFrame command) : base(printer, command) {
		}

		protected override void xtyaiu() {
			base.xtyaiu();
			// Runs before the early return, so OpenReceiptCommandModel and SaleCommandModel still get the paper checks.
			this.CheckPaperState();
			if(this.RegisterView.feobdi == FrCommandMode.mdajxs || this is OpenReceiptCommandModel || this is SaleCommandModel) {
				return;
			}
			this.tvxeqw(ShtrihReplyCode.CommandSequenceViolation);
		}

		protected virtual void CheckPaperState() {
			if(this.RegisterView.feobdi == SubMode.PassiveOutOfPaper) {
				this.tvxeqw(ShtrihReplyCode.NoReceiptTape);
			}
			if(this.RegisterView.feobdi == SubMode.ActiveOutOfPaper) {
				this.tvxeqw(ShtrihReplyCode.NoReceiptTape);
			}
			if(this.RegisterView.feobdi == SubMode.AfterActiveOutOfPaper) {
				this.tvxeqw(ShtrihReplyCode.WaitingForPrintContinuation);
			}
		}

		protected override void umblpb() {
			base.umblpb();
			if(this.RegisterView.bol() == FrCommandMode.mdajww) {
				this.tvxeqw(ShtrihReplyCode.wqgiwj);
			}
			if(this.RegisterView.feobdi.LatestDocumentNumber < 0) {
				this.tvxeqw(ShtrihReplyCode.wqgivp);
			}
		}
}
