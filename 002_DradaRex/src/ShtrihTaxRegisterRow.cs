/// <summary>Строка таблицы налоговых регистров ФР (ShtrihTaxRegister): её поля не заданы ни в одном файле, строка их не держит</summary>
internal class ShtrihTaxRegisterRow : FrTableRow
{
	public ShtrihTaxRegisterRow(ITableRowOwner fe, byte a) : base(fe, a)
	{
	}
}
