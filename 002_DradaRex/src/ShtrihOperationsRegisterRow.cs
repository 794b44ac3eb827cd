/// <summary>Строка таблицы операционных регистров ФР (ShtrihOperationsRegister): её поля не заданы ни в одном файле, строка их не держит</summary>
internal class ShtrihOperationsRegisterRow : FrTableRow
{
	public ShtrihOperationsRegisterRow(ITableRowOwner fe, byte a) : base(fe, a)
	{
	}
}
