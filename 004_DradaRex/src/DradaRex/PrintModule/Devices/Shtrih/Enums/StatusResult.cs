namespace DradaRex.PrintModule.Devices.Shtrih.Enums
{
    /// <summary>
    /// Код ошибки ФР Штрих в ответе на команду.
    /// </summary>
    public enum StatusResult : byte
    {
        /// <summary>Ошибок нет</summary>
        OK = 0x00
    }
}
