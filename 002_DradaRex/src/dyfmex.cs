/// <summary>Строка таблицы отчёта (CalcReportRecord): её поля не заданы ни в одном файле, строка их не держит</summary>
internal class dyfmex : dyfmew
{
	public dyfmex(dyfmbt fe, byte a) : base(fe, a)
	{
	}
}
