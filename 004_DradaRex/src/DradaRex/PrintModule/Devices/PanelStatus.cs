namespace DradaRex.PrintModule.Devices
{
	class PanelStatus
	{
		private bool isFeedButtonPressed;
		
		private bool isCoverOpen;

		public bool IsFeedButtonPressed { get { return isFeedButtonPressed; } set { isFeedButtonPressed = value; } }

		public bool IsCoverOpen { get { return isCoverOpen; } set { isCoverOpen = value; } }
	}
}
