namespace DradaRex.PrintModule.Devices.Drivers.PosPrinters.Primitives
{
    class FullDeviceStatus
    {
		public PrinterState PrinterState { get; set; }
		public PaperStatus PaperStatus { get; set; }
		public OfflineStatus OfflineStatus { get; set; }
		public ErrorStatus ErrorStatus { get; set; }
		public SensorStatus SensorStatus { get; set; }
	}
}
