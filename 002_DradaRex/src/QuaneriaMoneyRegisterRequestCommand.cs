/*
 * Builds the request frame for code 26 on top of TapeMoneyRegisterRequestCommand.
 */
using DradaRex.PrintModule.Core.Shtrih.Enums;

[TapeCommandAttribute((ushort)26, "Запрос денежного регистра", InterceptorType.Quaneria, "1.12")]
internal class QuaneriaMoneyRegisterRequestCommand : TapeMoneyRegisterRequestCommand {
		public QuaneriaMoneyRegisterRequestCommand(CashboxFiscalRegister printer, TapeCommandFrame command) : base(printer, command) {
		}

		protected override TapeCommandFrame ygxero() {
			// Chained order is NoErrors.CodeText, then xssiuj, then a zero of width 6; the cast throws
			// if ExecutingOperator isn't a ShtrihOperator.
			return new TapeCommandFrame(this.RegisterView.RequestCommandCode, this.RegisterView.tghtdo(ShtrihReplyCode.NoErrors.CodeByte).tghtdo(((ShtrihOperator)ExecutingOperator).xssiuj).tghtdo(0ul, 6).tghtdo());
		}
}
