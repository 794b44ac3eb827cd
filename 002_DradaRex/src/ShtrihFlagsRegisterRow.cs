/// <summary>Строка таблицы регистров флагов ФР (ShtrihFlagsRegister): её поля не заданы ни в одном файле, строка их не держит</summary>
internal class ShtrihFlagsRegisterRow : FrTableRow
{
	public ShtrihFlagsRegisterRow(ITableRowOwner fe, byte a) : base(fe, a)
	{
	}
}
