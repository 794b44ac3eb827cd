namespace DradaRex.PrintModule.Devices.Drivers.Printers
{
    /// <summary>
    /// Шрифты поддерживаемые в pos устройствах
    /// </summary>
    public enum PrinterFont
    {
        Default,
        Regular,
        DoubleWidth,
        Bold,
        Shtrih1,
        Shtrih2,
        Shtrih3,
        Shtrih4,
        Shtrih5,
        Shtrih6,
        Shtrih7
    }
}
