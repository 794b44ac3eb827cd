namespace DradaRex.PrintModule.Devices
{
	class PrinterStatus
	{
		private bool isOffline;
		
		private bool isDrawerOpen;

		public bool IsOffline { get { return isOffline; } set { isOffline = value; } }

		public bool IsDrawerOpen { get { return isDrawerOpen; } set { isDrawerOpen = value; } }
	}
}
