using System;
using System.Threading;

using Microsoft.PointOfService;

using DradaRex.Utils;

namespace DradaRex.PrintModule.Devices.Drivers.PosPrinters
{
	internal class PrinterBridge : IDisposable
	{
		private readonly int printingDelay;
		private readonly PosPrinter posPrinter;
		private readonly int attemptsClaiming;
		private readonly int retryDelay;
		private readonly PrinterStation mainStation;
		private int currentAttempts;
		private bool isDisposed;

		public PrinterBridge(string posPrinterName, int delay, int tries, int retryDelay)
		{
			printingDelay = delay;
			attemptsClaiming = tries;
			this.retryDelay = retryDelay;

			PosExplorer explorer = new PosExplorer();
			
			posPrinter = (PosPrinter)explorer.CreateInstance(
				explorer.GetDevice(DeviceType.PosPrinter, posPrinterName));

			OpenAndClaim(true);
			mainStation = PrinterStation.Receipt;

			// колдуем размеры в пикселях
			posPrinter.MapMode = MapMode.Dots;
			posPrinter.AsyncMode = false;
		}

		public int FontTypefaceCount
		{
			get
			{
				return posPrinter.FontTypefaceList.Length;
			}
		}

		public int RecLineChars
		{
			get
			{
				return posPrinter.RecLineChars;
			}
		}

		public int RecLineWidth
		{
			get
			{
				return posPrinter.RecLineWidth;
			}
		}

		public int RecLineHeight
		{
			get
			{
				return posPrinter.RecLineHeight;
			}
		}

		public bool? IsRecNearEnd
		{
			get
			{
				return posPrinter.CapRecNearEndSensor ? new bool?(posPrinter.RecNearEnd) : null;
			}
		}

		public bool? IsCoverOpen
		{
			get
			{
				return posPrinter.CapCoverSensor ? new bool?(posPrinter.CoverOpen) : null;
			}
		}

		public bool? IsRecEmpty
		{
			get
			{
				return posPrinter.CapRecEmptySensor ? new bool?(posPrinter.RecEmpty) : null;
			}
		}

		public bool IsAvailable
		{
			get
			{
				if (ProbeDevice())
				{
					return true;
				}

				return RecreateDevice();
			}
		}

		public bool IsBusy
			=> posPrinter.State == ControlState.Busy;

		public bool IsDeviceHealthy
		{
			get
			{
				return 
					IsAvailable &&
					!IsBusy && 
					IsRecEmpty != true && 
					IsCoverOpen != true;
			}
		}

		public ControlState State => posPrinter.State;
		
		public PowerState PowerState => posPrinter.PowerState;

		public void Dispose()
		{
			if (isDisposed)
				return;

			isDisposed = true;

			Close();
		}

		public void PrintText(string txt)
		{
			PrintText(txt, string.Empty, string.Empty);
		}

		public void PrintText(string txt, int scale)
		{
			if (posPrinter.FontTypefaceList.Length < scale)
			{
				scale = posPrinter.FontTypefaceList.Length - 1;
			}

			PrintText(string.Empty, scale.ToString() + @"sc", "");
			PrintText(txt);
			PrintText(string.Empty, 0.ToString() + @"sc", "");
		}

		public void PrintBoldText(string txt)
		{
			if (posPrinter.CapRecBold)
			{
				PrintText(txt, @"bu", String.Empty);
			}
			else
			{
				PrintText(txt);
			}
		}


		public void PrintItalicText(string txt)
		{
			if (posPrinter.CapRecItalic)
			{
				PrintText(txt, @"it", String.Empty);
			}
			else
			{
				PrintText(txt);
			}
		}

		public void PrintBitmap(string fileName, int width, int alignment)
		{
			TryPrintBitmap(fileName, width, alignment);
		}

		public void PrintText(int feeds = 1)
		{

			PrintText(String.Empty, feeds.ToString() + @"ff", "");
		}

		public void CutPaper(int percentage = 100)
		{
			TryCut(percentage);
		}

		private void PrintText(string txt, string prefix = "", string suffix = "")
		{
			string emergformat = GetEscapeSequence(prefix) + txt + GetEscapeSequence(suffix);

			posPrinter.PrintNormal(mainStation, emergformat);
			
			Thread.Sleep((int)Math.Max(printingDelay, emergformat.Length * 1.42));
		}

		private int TryCut(int percentage)
		{
			int count = percentage;
			int minimum = 1;
			int maximum = 100;
			int nrCutoffs = 90;

			if (count < minimum || count > maximum)
			{
				PrintText(1);

				PrintText(nrCutoffs.ToString().PadLeft(RecLineChars, '-'), "", "");

				return 0;
			}

			if (posPrinter.CapRecPaperCut)
			{
				try
				{
					posPrinter.CutPaper(percentage);
					Thread.Sleep(printingDelay);
					return percentage;
				}
				catch (Exception)
				{
					return TryCut(percentage + 1);
				}
			}


			PrintText(1);
				
			PrintText(nrCutoffs.ToString().PadLeft(RecLineChars, '-'), "", "");

			return 0;

		}

		private void TryPrintBitmap(string fileName, int width, int alignment)
		{
			if (posPrinter.CapRecBitmap)
			{
				posPrinter.PrintBitmap(mainStation, fileName, width, alignment);
				Thread.Sleep(printingDelay);
			}
			else
			{
				PrintText(@"NotSupportedQR");
			}
		}

		private bool ProbeDevice()
		{
			try
			{
				posPrinter.CheckHealth(HealthCheckLevel.Internal);
				return true;
			}
			catch (PosControlException e)
			{
				return e.ErrorCode == ErrorCode.Illegal;
			}
		}

		private bool RecreateDevice()
		{
			try
			{
				if (posPrinter.Claimed)
				{
					Close();
				}

				OpenAndClaim(false);

				return true;
			}
			catch (Exception e)
			{
				LoggerG.Trace("Failed to Recreate Posprinter." + e);

				return false;
			}
		}

		private void OpenAndClaim(bool retry)
		{
			try
			{
				if (posPrinter.State == ControlState.Closed)
					posPrinter.Open();
				posPrinter.Claim(0);
				posPrinter.DeviceEnabled = true;
				currentAttempts = 0;
			}
			catch (PosControlException)
			{
				if (!retry)
				{
					throw;
				}


				if (currentAttempts < attemptsClaiming)
				{
					Thread.Sleep(TimeSpan.FromSeconds(retryDelay));
					currentAttempts++;
					LoggerG.Trace($@"Claim genius printer failed, retrying {currentAttempts} time(s)");
					OpenAndClaim(true);
				}
				else
				{
					LoggerG.Trace($@"Claim genius printer failed. Tried {attemptsClaiming} time(s)");
					throw;
				}
			}
		}

		private void Close()
		{
			posPrinter.DeviceEnabled = false;
			posPrinter.Release();
			posPrinter.Close();
		}



		private static string GetEscapeSequence(string code)
		{
			if (String.IsNullOrWhiteSpace(code))
			{
				return string.Empty;
			}

			return @" " + code;
		}
	}
}
