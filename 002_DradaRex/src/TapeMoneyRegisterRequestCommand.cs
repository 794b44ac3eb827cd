/*
 * Запрос денежного регистра (0x1A) командой ленты и ящика: ответ даёт перехватчик (QuaneriaMoneyRegisterRequestCommand).
 */
internal abstract class TapeMoneyRegisterRequestCommand : TapeCommandBase<ShtrihCashier> {
	protected TapeMoneyRegisterRequestCommand(CashboxFiscalRegister printer, TapeCommandFrame command) : base(printer, command) {
	}
}
