/// <summary>Строка таблицы регистров флагов ФР (ShtrihFlagsRegister): её поля не заданы ни в одном файле, строка их не держит</summary>
internal class dyfmeh : dyfmew
{
	public dyfmeh(dyfmbt fe, byte a) : base(fe, a)
	{
	}
}
