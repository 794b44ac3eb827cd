/// <summary>Команды ФР ШТРИХ для принтера с параметрами модели (ShtrihBaseValueProvider)</summary>
internal interface Shtrih_FR : IShtrihPrinterCommands
{
    /// <summary>Поле таблицы ФР (команда 0x1F)</summary>
    byte[] CheckRealTimeClockError(byte table, ushort row, byte field);
}
