/*
 * Builds the request frame for code 27 on top of TapeOperationRegisterRequestCommand.
 */
using DradaRex.PrintModule.Core.Shtrih.Enums;

[TapeCommandAttribute((ushort)27, "Запрос операционного регистра", InterceptorType.Quaneria, "1.12")]
internal class QuaneriaOperationRegisterRequestCommand : TapeOperationRegisterRequestCommand {
		public QuaneriaOperationRegisterRequestCommand(CashboxFiscalRegister printer, TapeCommandFrame command) : base(printer, command) {
		}

		protected override TapeCommandFrame ygxero() {
			// Same chain as code 26, but the trailing zero has width 2, not 6.
			return new TapeCommandFrame(this.RegisterView.RequestCommandCode, this.RegisterView.tghtdo(ShtrihReplyCode.NoErrors.CodeByte).tghtdo(((ShtrihOperator)ExecutingOperator).xssiuj).tghtdo(0ul, 2).tghtdo());
		}
}
