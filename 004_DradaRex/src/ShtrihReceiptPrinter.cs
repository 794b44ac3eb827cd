/// <summary>
/// Fills in the ШТРИХ printer's device-specific parts. Its fixed metrics table covers fonts 1 to 7:
/// font 5 is 380 dots wide with 10×24 characters, the others are 384 dots with 12×30 or 24×50, and
/// any other number throws NotSupportedException. Its check reads table 1, row 1, field 0x15 and
/// tests the first byte for 1. Its feed length is 6 lines.
/// </summary>
internal class ShtrihReceiptPrinter : ShtrihReceiptPrinterBase
{
    public ShtrihReceiptPrinter(IShtrihPrinterCommands connection)
        : base(connection)
    {
    }

    protected override IShtrihFontMetrics ssaeps(byte fontNumber)
    {
        switch (fontNumber)
        {
            case 1:
                return new ShtrihFontMetrics(384, 12f, 30f);
            case 2:
                return new ShtrihFontMetrics(384, 24f, 50f);
            case 3:
                return new ShtrihFontMetrics(384, 12f, 30f);
            case 4:
                return new ShtrihFontMetrics(384, 24f, 50f);
            case 5:
                return new ShtrihFontMetrics(380, 10f, 24f);
            case 6:
                return new ShtrihFontMetrics(384, 12f, 30f);
            case 7:
                return new ShtrihFontMetrics(384, 12f, 30f);
            default:
                throw new System.NotSupportedException();
        }
    }

    protected override bool ssaept()
    {
        return Device.rloupl((byte)0x01, (ushort)0x01, (byte)0x15)[0] == 1;
    }

    protected override byte ssaepu()
    {
        return 0x06;
    }
}
