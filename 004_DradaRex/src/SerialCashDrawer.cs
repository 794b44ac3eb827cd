using System;

internal class SerialCashDrawer: CashDrawer
{
    public SerialCashDrawer (SerialPrinterPort port, Func<byte> onTime, Func<byte> offTime) : base (port, onTime, offTime) {}
}
