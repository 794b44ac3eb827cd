namespace DradaRex.PrintModule.Devices.Shtrih.Enums
{
    /// <summary>
    /// Код ошибки ФР Штрих в ответе на команду.
    /// </summary>
    public enum StatusResult : byte
    {
        /// <summary>Ошибок нет</summary>
        OK = 0x00,

        /// <summary>Некорректные параметры в команде</summary>
        IncorrectParameters = 0x33,

        /// <summary>Ожидание команды продолжения печати</summary>
        AwaitingPrintContinuation = 0x58,

        /// <summary>Таблица не определена (нет таблицы с таким номером)</summary>
        WrongTableNumberOrIndexException = 0x5D,

        /// <summary>Нет чековой ленты</summary>
        NoPaper = 0x6B,

        /// <summary>Нет бумаги в принтере</summary>
        PrinterNoPaper = 0x6C,

        /// <summary>Поле 1 таблицы сведений о ФР записывается только значением 7777</summary>
        OFDWriteTLVTableWithValue7777Exception = 0xE0
    }
}
