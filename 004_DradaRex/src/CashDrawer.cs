using System;

internal class CashDrawer: IPinCashDrawer, IDisposable
{
    private readonly PrinterPortBase port;
    private readonly Func<byte> pulseOnTime;
    private readonly Func<byte> pulseOffTime;
    public CashDrawer (PrinterPortBase port, Func<byte> onTime, Func<byte> offTime)
    {
        this.port = port;
        pulseOnTime = onTime;
        pulseOffTime = offTime;
    }
    private PrinterPortBase Port {
        get { return port; }
    }
    private Func<byte> PulseOnTime {
        get { return pulseOnTime; }
    }
    private Func<byte> PulseOffTime {
        get { return pulseOffTime; }
    }
    public void wftrst (byte pin) {
        Port.ruvdxi (new byte [] { 0x1B, 0x70, pin, PulseOnTime.Invoke (), PulseOffTime.Invoke () });
    }
    public void Dispose () {
        Port.Dispose ();
    }
}
