namespace DradaRex.PrintModule.DAL.Entities
{
    /// <summary>Данные ответа печатающих команд ФР (строка, штрихкод): только код ошибки и оператор</summary>
    internal class LineData
    {
    }

    /// <summary>Данные ответа печати заголовка документа (0x18): байт после кода ошибки — номер оператора</summary>
    internal class HeaderLineData : LineData
    {
        public byte Flags { get; set; }
    }
}
