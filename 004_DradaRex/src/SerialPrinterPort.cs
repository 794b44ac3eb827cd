using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using global::System.Threading;

internal class SerialPrinterPort: PrinterPortBase
{
    public SerialPrinterPort (DradaRex.PrintModule.Devices.SerialPortConfiguration configuration): base (configuration) {}
    protected override SerialPort ruvdxh ()
    {
        SerialPort a = new SerialPort(((PrinterPortBase)this).PortAndSettings.PortName, (int)((PrinterPortBase)this).PortAndSettings.BaudRate, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One) {
            DtrEnable = true,
            ReadTimeout = ((PrinterPortBase)this).PortAndSettings.CommandTimeout
        };
        a.Open ();
        return a;
    }
    public override void ruvdxi (params byte [] data) {WriteWhenReady (data);}
    private void WriteWhenReady (params byte [] data)
    {
        const int pollDelay = 0x02;
        var stopwatch = Stopwatch.StartNew ();
        while (!PortAndSettings.DsrHolding)
        {
            Thread.Sleep (pollDelay);
            if (stopwatch.Elapsed.TotalMilliseconds > PortAndSettings.CommandTimeout)
                throw new TimeoutException ();
        }
        PortAndSettings.Write (data, 0x00, data.Length);
        AppLog.WriteDebug (StringsResources.HcSerialWrite (), SequenceJoiner.JoinWithSeparator < string > (data.Select (x => x.ToString ("X2")), StringsResources.Conjuction ()));
        if (PortAndSettings.Timeout == 0x00)
            return;
        Thread.Sleep (Math.Max ((int) Math.Round (data.Length * 1d / 1d), PortAndSettings.Timeout));
    }
    public virtual byte [] ReadResponse (params byte [] command)
    {
        ruvdxi (command);
        try
        {
            PortAndSettings.ReadTimeout = PortAndSettings.CommandTimeout;
            byte status = ahnhwo ();
            if (status != 0x00)
                return new byte [] { status };
            byte [] payload = ReadBytes ((int) FixedLengthBytes.dwsdng (ReadBytes (0x02).ToArray ()));
            byte checksum = ahnhwo (), trailer = ahnhwo ();
            byte expected = ((byte) (status + payload.Aggregate ((byte) 0x00, (sum, x) => ((byte) (sum + x))) + trailer));
            ((ValueCheckResult) ValueCheck.CheckThat < byte > (checksum).EqualTo (expected)).kpgvjp (nmdmjt.edirin (StringsResources.HcChechsumBoth (), new object [] { checksum, expected }), null);
            return payload;
        }
        catch (EndOfStreamException)
        {
            return null;
        }
        catch (TimeoutException)
        {
            return null;
        }
    }
    protected byte [] ReadBytes (int count)
    {
        byte [] buffer = new byte [count];
        for (int i = 0x00; i < count; i++)
            buffer [i] = ahnhwo ();
        return buffer;
    }
}
