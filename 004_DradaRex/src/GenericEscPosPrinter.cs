internal class GenericEscPosPrinter : EscPosLinePrinter
{
    public GenericEscPosPrinter(EscPosPortCommands commands) : base(commands)
    {

    }

    protected override void xnpusr()
    {
        base.EscPosPrinterCommands.Initialize();
        base.EscPosPrinterCommands.SetMotionUnits((byte)0, (byte)0);
        base.EscPosPrinterCommands.SetCharacterSpacing((byte)0);
        base.EscPosPrinterCommands.SetLineSpacing((byte)48);
        base.EscPosPrinterCommands.SetAlignment(EscPosAlignment.cltbgb);
        base.EscPosPrinterCommands.SelectCodeTable(EscPosCodeTable.vnebhx);
    }

    public override void xnpusd(DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont font, string text)
    {
        switch (font)
        {
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Regular:
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih1:
                base.EscPosPrinterCommands.SetPrintMode(false, false, false, false, false);
                break;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.DoubleWidth:
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih2:
                base.EscPosPrinterCommands.SetPrintMode(false, false, true, true, false);
                base.EscPosPrinterCommands.Write(text);
                base.EscPosPrinterCommands.SendEtb();
                base.EscPosPrinterCommands.SetPrintMode(false, false, false, false, false);
                return;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Bold:
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih4:
                base.EscPosPrinterCommands.SetPrintMode(false, false, false, true, false);
                base.EscPosPrinterCommands.Write(text);
                base.EscPosPrinterCommands.SendEtb();
                base.EscPosPrinterCommands.SetPrintMode(false, false, false, false, false);
                return;
            default:
                base.EscPosPrinterCommands.SetPrintMode(false, false, false, false, false);
                break;
        }
        base.EscPosPrinterCommands.Write(text);
        base.EscPosPrinterCommands.SendEtb();
    }
}
