namespace DradaRex.PrintModule.Devices
{
	class OfflineStatus
	{
		private bool isCoverOpen;
		
		private bool isFeedButtonPressed;
		
		private bool isPaperEndStop;
		
		private bool isErrorOccurred;

		public bool IsCoverOpen { get { return isCoverOpen; } set { isCoverOpen = value; } }

		public bool IsFeedButtonPressed { get { return isFeedButtonPressed; } set { isFeedButtonPressed = value; } }

		public bool IsPaperEndStop { get { return isPaperEndStop; } set { isPaperEndStop = value; } }

		public bool IsErrorOccurred { get { return isErrorOccurred; } set { isErrorOccurred = value; } }
	}
}
