namespace DradaRex.PrintModule.Devices
{
	class PaperStatus
	{
		private bool isPaperNearEnd;
		
		private bool isPaperEnd;

		public bool IsPaperNearEnd { get { return isPaperNearEnd; } set { isPaperNearEnd = value; } }

		public bool IsPaperEnd { get { return isPaperEnd; } set { isPaperEnd = value; } }
	}
}
