using System.Collections.Generic;
using System.Linq;
using System.Text;

internal class PrinterVersionReader: SerialPortEscPosCommands
{
    private readonly string accessCode;
    public PrinterVersionReader (SerialPrinterPort port, string code) : base (port) { accessCode = code; }
    public string ReadVersion ()
    {
        byte [] response;
        try { response = Execute ((byte)'c'); } catch (EscPosPrinterException e) { if (e.PrinterErrorCode == 0x24) return null; throw; }
        byte key = response [13];
        return string.Format (StringsResources.UcdOpMarkingInformation_UnexpectedFormat (), Encoding.ASCII.GetString (response.Take (11).Select (x => (byte) (x ^ key)).ToArray ()), Encoding.ASCII.GetString (response.Skip (11).Take (8).ToArray ()));
    }
    private byte [] Execute (byte operation) { return CheckResponse (((SerialPrinterPort) EscPosPort).ReadResponse (BuildCommand (operation, Encoding.ASCII.GetBytes (accessCode), 0x01))); }
    private static byte [] CheckResponse (byte [] response)
    {
        if (response == null)
            throw new EscPosPrinterException (StringsResources.HcteTimeout ());
        if (response.Length == 1)
            throw new EscPosPrinterException (response [0], nmdmjt.edirin (StringsResources.HcteDataCorrupted (), new object [] { response [0] }));
        return response;
    }
    private static byte [] BuildCommand (byte operation, byte [] data, byte flag)
    {
        List < byte > c = new List < byte > {
            0x1B,
            0x80
        };
        c.AddRange (BigEndianBytes.ToBigEndianBytes ((ushort) (8 + data.Length)));
        c.Add (0x00);
        c.Add (operation);
        c.AddRange (data);
        c.Add (flag);
        c.Add (Checksum (c));
        return c.ToArray ();
    }
    private static byte Checksum (IEnumerable < byte > bytes) { return ((byte) (0x100 - (bytes.Aggregate (0x00, (sum, x) => sum + x) & 0xff) & 0xff)); }
}
