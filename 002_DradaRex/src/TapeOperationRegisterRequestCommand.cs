/*
 * Запрос операционного регистра (0x1B) командой ленты и ящика: ответ даёт перехватчик (QuaneriaOperationRegisterRequestCommand).
 */
internal abstract class TapeOperationRegisterRequestCommand : TapeCommandBase<ShtrihCashier> {
	protected TapeOperationRegisterRequestCommand(CashboxFiscalRegister printer, TapeCommandFrame command) : base(printer, command) {
	}
}
