namespace DradaRex.PrintModule.Devices
{
	class ErrorStatus
	{
		private bool isCutterError;
		
		private bool isUnrecoverableError;
		
		private bool isAutoRecoverableError;

		public bool IsCutterError { get { return isCutterError; } set { isCutterError = value; } }

		public bool IsUnrecoverableError { get { return isUnrecoverableError; } set { isUnrecoverableError = value; } }

		public bool IsAutoRecoverableError { get { return isAutoRecoverableError; } set { isAutoRecoverableError = value; } }
	}
}
