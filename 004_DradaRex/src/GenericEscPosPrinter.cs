internal class GenericEscPosPrinter : EscPosLinePrinter
{
    public GenericEscPosPrinter(EscPosPortCommands commands) : base(commands)
    {

    }

    protected override void xnpusr()
    {
        base.wtrsvh.Initialize();
        base.wtrsvh.SetMotionUnits((byte)0, (byte)0);
        base.wtrsvh.SetCharacterSpacing((byte)0);
        base.wtrsvh.SetLineSpacing((byte)48);
        base.wtrsvh.SetAlignment(EscPosAlignment.cltbgb);
        base.wtrsvh.SelectCodeTable(EscPosCodeTable.vnebhx);
    }

    public override void xnpusd(DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont font, string text)
    {
        switch (font)
        {
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Regular:
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih1:
                base.wtrsvh.SetPrintMode(false, false, false, false, false);
                break;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.DoubleWidth:
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih2:
                base.wtrsvh.SetPrintMode(false, false, true, true, false);
                base.wtrsvh.Write(text);
                base.wtrsvh.SendEtb();
                base.wtrsvh.SetPrintMode(false, false, false, false, false);
                return;
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Bold:
            case DradaRex.PrintModule.Devices.Drivers.Printers.PrinterFont.Shtrih4:
                base.wtrsvh.SetPrintMode(false, false, false, true, false);
                base.wtrsvh.Write(text);
                base.wtrsvh.SendEtb();
                base.wtrsvh.SetPrintMode(false, false, false, false, false);
                return;
            default:
                base.wtrsvh.SetPrintMode(false, false, false, false, false);
                break;
        }
        base.wtrsvh.Write(text);
        base.wtrsvh.SendEtb();
    }
}
