/*
 * Builds the request frame for code 26 on top of TapeMoneyRegisterRequestCommand.
 */
using DradaRex.PrintModule.Core.Shtrih.Enums;

[TapeCommandAttribute((ushort)26, "Запрос денежного регистра", InterceptorType.Quaneria, "1.12")]
internal class QuaneriaMoneyRegisterRequestCommand : TapeMoneyRegisterRequestCommand {
		public QuaneriaMoneyRegisterRequestCommand(CashboxFiscalRegister printer, TapeCommandFrame command) : base(printer, command) {
		}

		protected override TapeCommandFrame ygxero() {
			// Chained order is wqgiut.yyfrqu, then xssiuj, then a zero of width 6; the cast throws
			// if rmhjoi isn't a ShtrihOperator.
			return new TapeCommandFrame(this.acnmkx.lhjddj, this.acnmkx.tghtdo(ShtrihReplyCode.wqgiut.hcqsvx).tghtdo(((ShtrihOperator)rmhjoi).xssiuj).tghtdo(0ul, 6).tghtdo());
		}
}
