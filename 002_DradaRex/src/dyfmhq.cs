/*
 * Запрос операционного регистра (0x1B) командой ленты и ящика: ответ даёт перехватчик (dyfmjq).
 */
internal abstract class dyfmhq : dyfmio<dyfmes> {
	protected dyfmhq(dyfmbf printer, dyfmfz command) : base(printer, command) {
	}
}
