namespace DradaRex.PrintModule.Core.Shtrih
{
    internal partial class DeviceState
    {
        /// <summary>Последний закрытый чек, отрисованный в текст (для дубликата 0x8C); null — чек не печатался</summary>
        public SavedReceipt LastDocument { get; set; }
    }
}
