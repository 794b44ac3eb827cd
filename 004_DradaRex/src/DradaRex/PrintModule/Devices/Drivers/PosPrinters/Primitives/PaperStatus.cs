namespace DradaRex.PrintModule.Devices.Drivers.PosPrinters.Primitives
{
    class PaperStatus
    {
		public bool IsRollNearEnd { get; set; }
		public bool IsRollEnd { get; set; }
		public bool IsSlipPresent { get; set; }
		public bool IsSlipEnd { get; set; }
		public bool IsJournalNearEnd { get; set; }
		public bool IsJournalEnd { get; set; }
		public bool IsPaperJam { get; set; }
		public bool IsPaperFeeding { get; set; }
	}
}
