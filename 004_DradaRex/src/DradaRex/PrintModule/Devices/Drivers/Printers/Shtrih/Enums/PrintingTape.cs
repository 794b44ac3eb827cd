namespace DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Enums
{
    /// <summary>
    /// Перечень возможных бумажных лент.
    /// </summary>
    public enum PrintingTape
    {
        ControlTape = 1,
        CheckTape = 2,
        Both = 3
    }
}
