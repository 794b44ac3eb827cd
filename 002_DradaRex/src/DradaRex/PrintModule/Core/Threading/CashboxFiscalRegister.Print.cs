using DradaRex.PrintModule.Devices.Drivers;

internal partial class CashboxFiscalRegister
{
    /// <summary>Принтер кассы, созданный при её запуске (null, если принтер — эмулятор)</summary>
    protected override PrinterFacade CashboxPrinter
    {
        get { return ControlManager == null || ControlManager.Devices == null ? null : ControlManager.Devices.Printer; }
    }
}
