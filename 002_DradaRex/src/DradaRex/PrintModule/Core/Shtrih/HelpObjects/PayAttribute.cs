namespace DradaRex.PrintModule.Core.Shtrih.HelpObjects
{
    /// <summary>
    /// Признак способа расчёта позиции.
    /// </summary>
    internal enum PayAttribute
    {
    }
}
