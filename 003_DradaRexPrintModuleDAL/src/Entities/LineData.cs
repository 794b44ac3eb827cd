namespace DradaRex.PrintModule.DAL.Entities
{
    /// <summary>Данные ответа печатающих команд ФР (строка, штрихкод): только код ошибки и оператор</summary>
    internal class LineData
    {
    }
}
