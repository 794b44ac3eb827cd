/// <summary>Строка таблицы регистров ЭКЛЗ (ShtrihEjRegister): её поля не заданы ни в одном файле, строка их не держит</summary>
internal class ShtrihEjRegisterRow : FrTableRow
{
	public ShtrihEjRegisterRow(ITableRowOwner fe, byte a) : base(fe, a)
	{
	}
}
