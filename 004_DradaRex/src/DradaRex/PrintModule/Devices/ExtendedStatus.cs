namespace DradaRex.PrintModule.Devices
{
	class ExtendedStatus
	{
		private bool isPaperFeeding;
		
		private bool isPaperEndStop;
		
		private bool isErrorOccurred;
		
		private bool isCutterError;
		
		private bool isHeadOverheated;
		
		private bool isVoltageError;

		public bool IsPaperFeeding { get { return isPaperFeeding; } set { isPaperFeeding = value; } }

		public bool IsPaperEndStop { get { return isPaperEndStop; } set { isPaperEndStop = value; } }

		public bool IsErrorOccurred { get { return isErrorOccurred; } set { isErrorOccurred = value; } }

		public bool IsCutterError { get { return isCutterError; } set { isCutterError = value; } }

		public bool IsHeadOverheated { get { return isHeadOverheated; } set { isHeadOverheated = value; } }

		public bool IsVoltageError { get { return isVoltageError; } set { isVoltageError = value; } }
	}
}
