internal class PrinterModelDetector
{
    private const string LegacyFirmwareVersion = "Jul 24 2008 V 3.62.2", CurrentFirmwareVersion = "Oct  3 2014 V 4.12.0";
    private readonly PrinterVersionReader versionReader;
    public PrinterModelDetector (SerialPrinterPort port, string accessCode) { versionReader = new PrinterVersionReader (port, accessCode); }
    public EscPosLinePrinter Detect ()
    {
        string version = versionReader.ReadVersion ();
        AppLog.WriteDebug (nmdmjt.edirin (StringsResources.FhHwVersion (), new object [] { ValueChoiceHelper.ValueOrFallback < string > (version, StringsResources.FaFwVersionUnexpected ()) }), new object [0]);
        switch (version) {
        case "Jul 24 2008 V 3.62.2": return new EscPosPrinterV362 (versionReader);
        case "Oct  3 2014 V 4.12.0": return new EscPosPrinterV412 (versionReader);
        default: return new EscPosLinePrinter (versionReader);
        } 
    }
}
