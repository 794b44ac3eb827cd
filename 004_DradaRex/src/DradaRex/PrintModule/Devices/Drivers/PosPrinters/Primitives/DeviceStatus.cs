namespace DradaRex.PrintModule.Devices.Drivers.PosPrinters.Primitives
{
    class DeviceStatus
    {
		public bool IsCrit { get; set; }
		public bool IsCoverOpen { get; set; }
		public bool IsReceiptPresent { get; set; }
		public bool IsDrwOpened { get; set; }
		public bool IsTopOfForm { get; set; }
		public bool IsBookPresent { get; set; }
		public bool IsPaperNearEnd { get; set; }
		public bool IsPaperEnd { get; set; }
	}
}
