/// <summary>Строка таблицы отчёта (CalcReportRecord): её поля не заданы ни в одном файле, строка их не держит</summary>
internal class CalcReportRow : FrTableRow
{
	public CalcReportRow(ITableRowOwner fe, byte a) : base(fe, a)
	{
	}
}
