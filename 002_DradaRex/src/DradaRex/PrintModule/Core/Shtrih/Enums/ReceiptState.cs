namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    /// <summary>
    /// Состояние чека ФР.
    /// </summary>
    internal enum ReceiptState
    {
        Closed,
        Opened
    }
}
