/// <summary>Вид оплаты (строка чека с видом оплаты): номер</summary>
internal class dyfmem
{
    public int Id { get; set; }
}
