namespace DradaRex.PrintModule.Devices
{
    /// <summary>Отрезка бумаги (TG2480H, PrinterHandlerHelper); None — не отрезать</summary>
    public enum CutType
    {
        Full,
        Partial,
        None
    }
}
