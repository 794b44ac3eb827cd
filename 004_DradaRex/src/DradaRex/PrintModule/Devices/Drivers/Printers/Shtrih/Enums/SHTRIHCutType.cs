namespace DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Enums
{
    /// <summary>
    /// Перечень возможных типов резки.
    /// </summary>
    public enum SHTRIHCutType
    {
        FullCut = 0,
        PartialCut = 1
    }
}
