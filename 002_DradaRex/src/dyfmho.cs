/*
 * Запрос денежного регистра (0x1A) командой ленты и ящика: ответ даёт перехватчик (dyfmjp).
 */
internal abstract class dyfmho : dyfmio<dyfmes> {
	protected dyfmho(dyfmbf printer, dyfmfz command) : base(printer, command) {
	}
}
