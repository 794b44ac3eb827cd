using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.Resources;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Devices
{
	class MobilePrinter : IPrinter, IDisposable, IDevice
	{
		protected readonly byte[][] storedImages;
		private MobilePrinterProtocol protocol;
		private CachedValue<PrinterStatus> printerStatusCache;
		private CachedValue<OfflineStatus> offlineStatusCache;
		private CachedValue<ErrorStatus> errorStatusCache;
		private CachedValue<PaperStatus> paperStatusCache;

		public MobilePrinter(SerialDevice serialDevice)
		{
			Protocol = new MobilePrinterProtocol(serialDevice);

			Protocol.SetCodePage(CodePage.Default);
			storedImages = new byte[1199][];
			PrinterStatusCache = new CachedValue<PrinterStatus>(500d, ReadPrinterStatus, false);
			OfflineStatusCache = new CachedValue<OfflineStatus>(500d, ReadOfflineStatus, false);
			ErrorStatusCache = new CachedValue<ErrorStatus>(500d, ReadErrorStatus, false);
			PaperStatusCache = new CachedValue<PaperStatus>(500d, ReadPaperStatus, false);
		}

		#region Implementation of IDevice

		public void Open()
		{
		}

		#endregion

		#region Implementation of IPrinter

		protected MobilePrinterProtocol Protocol { get { return protocol; } set { protocol = value; } }
		protected CachedValue<PrinterStatus> PrinterStatusCache { get { return printerStatusCache; } set { printerStatusCache = value; } }
		protected CachedValue<OfflineStatus> OfflineStatusCache { get { return offlineStatusCache; } set { offlineStatusCache = value; } }

		protected CachedValue<ErrorStatus> ErrorStatusCache { get { return errorStatusCache; } set { errorStatusCache = value; } }

		protected CachedValue<PaperStatus> PaperStatusCache { get { return paperStatusCache; } set { paperStatusCache = value; } }

		protected PrinterStatus CurrentPrinterStatus { get { return PrinterStatusCache.Value; } }

		protected OfflineStatus CurrentOfflineStatus { get { return OfflineStatusCache.Value; } }

		protected ErrorStatus CurrentErrorStatus { get { return ErrorStatusCache.Value; } }

		protected PaperStatus CurrentPaperStatus { get { return PaperStatusCache.Value; } }

		public bool IsDrawerOpen
		{
			get { return CurrentPrinterStatus != null && CurrentPrinterStatus.IsDrawerOpen; }
		}

		public bool HasRecoverableError
		{
			get { return CurrentErrorStatus != null && CurrentErrorStatus.IsAutoRecoverableError; }
		}

		public bool IsReady
		{
			get { return !HasError && !IsBusy && !IsDrawerOpen; }
		}

		public bool HasError
		{
			get
			{
				return !IsOnline ||
					!IsCoverClosed ||
					HasCutterError ||
					HasMechanicalError ||
					IsPaperOut ||
					HasUnrecoverableError ||
					HasRecoverableError;
			}
		}

		public bool IsBusy
		{
			get { return false; }
		}

		public bool IsOnline
		{
			get { return CurrentPrinterStatus != null && !CurrentPrinterStatus.IsOffline; }
		}

		public bool IsCoverClosed
		{
			get { return !IsCoverOpen; }
		}

		public bool HasCutterError
		{
			get { return CurrentErrorStatus != null && CurrentErrorStatus.IsCutterError; }
		}

		public bool HasMechanicalError
		{
			get { return CurrentErrorStatus != null && CurrentErrorStatus.IsCutterError; }
		}

		public bool IsPaperOut
		{
			get { return CurrentPaperStatus != null && CurrentPaperStatus.IsPaperEnd; }
		}

		public bool HasUnrecoverableError
		{
			get { return CurrentErrorStatus != null && CurrentErrorStatus.IsUnrecoverableError; }
		}

		public bool IsCoverOpen
		{
			get { return CurrentOfflineStatus != null && CurrentOfflineStatus.IsCoverOpen; }
		}

		public bool IsAvailable
		{
			get { return CurrentPrinterStatus != null && !CurrentPrinterStatus.IsOffline; }
		}

		public bool IsPaperNearEnd
		{
			get { return CurrentPaperStatus != null && CurrentPaperStatus.IsPaperNearEnd; }
		}
		public bool CanCutPaper
		{
			get { return false; }
		}

		public bool CanPrintImages
		{
			get { return true; }
		}

		public IFontMetrics GetFontMetrics(PrinterFont font)
		{
			ushort printWidth = 512 + 60;
			byte charWidth = 13;
			byte charHeight = 24;
			byte doubleCharWidth = (byte)(charWidth * 2);
			byte doubleCharHeight = (byte)(charHeight * 2);

			switch (font)
			{
				case PrinterFont.Regular:
				case PrinterFont.Shtrih1:
					return new FontMetrics(printWidth, charWidth, charHeight);
				case PrinterFont.DoubleWidth:
				case PrinterFont.Shtrih2:
					return new FontMetrics(printWidth, doubleCharWidth, doubleCharHeight);
				case PrinterFont.Bold:
				case PrinterFont.Shtrih4:
					return new FontMetrics(printWidth, doubleCharWidth, charHeight);
				default:
					return new FontMetrics(printWidth, charWidth, charHeight);
			}
		}



		public void PrintText(PrinterFont font, string text)
		{
			switch (font)
			{
				case PrinterFont.Regular:
				case PrinterFont.Shtrih1:
					Protocol.SetNormalMode();
					Protocol.Write(text);
					Protocol.LineFeed();
					break;
				case PrinterFont.Shtrih2:
					Protocol.SetCharacterStyle(CharacterSize.DoubleWidth, CharacterFont.FontB);
					Protocol.Write(text);
					Protocol.LineFeed();
					Protocol.SetCharacterStyle(CharacterSize.Normal, CharacterFont.FontA);
					break;
				case PrinterFont.DoubleWidth:
				case PrinterFont.Bold:
				case PrinterFont.Shtrih4:
					Protocol.SetDoubleSizeMode();
					Protocol.Write(text);
					Protocol.LineFeed();
					Protocol.SetNormalMode();
					break;
				default:
					Protocol.SetNormalMode();
					Protocol.Write(text);
					Protocol.LineFeed();
					break;
			}
		}

		public void FeedLines(byte lines)
		{
			Protocol.FeedLines(lines);
		}

		public void FeedDots(byte dots)
		{
			Protocol.FeedDots(dots);
		}

		public virtual void CutPaper(PaperCutMode mode)
		{
			switch (mode)
			{
				case PaperCutMode.Full:
					Protocol.Cut(CutCommand.FullCut, 0);
					break;

				case PaperCutMode.Partial:
					Protocol.Cut(CutCommand.PartialCut, 0);
					break;

				default:
					throw new NotSupportedException();
			}
		}

		public virtual void FeedAndCutPaper(PaperCutMode mode)
		{
			switch (mode)
			{
				case PaperCutMode.Full:
					Protocol.Cut(CutCommand.FullCutWithFeed, 0);
					break;

				case PaperCutMode.Partial:
					Protocol.Cut(CutCommand.PartialCutWithFeed, 0);
					break;

				default:
					throw new NotSupportedException();
			}
		}

		public virtual int GetPrintWidth()
		{
			return 576; //максимальная ширина печати и выравнивания
		}

		public void StoreImage(short number, byte[] data)
		{
			storedImages[number - 1] = data;
		}

		public virtual void PrintStoredImage(short number, short mode)
		{
		}

		public bool CanPrintBarcodes
		{
			get { return false; }
		}

		protected static bool[][] ToPixelMatrix(Bitmap bitmap)
		{
			bool[][] result = new bool[bitmap.Height][];

			for (int i = 0; i < bitmap.Size.Height; i++)
			{
				result[i] = new bool[bitmap.Size.Width];
				for (int j = 0; j < bitmap.Size.Width; j++)
				{
					var pixel = bitmap.GetPixel(j, i);
					result[i][j] = pixel.R + pixel.G + pixel.B != 255 * 3;
				}
			}
			return result;
		}

		public void PrintImage(Bitmap image)
		{
			int scale = 1;
			Protocol.SetLineSpacing(LineSpacing.Compact);
			image = ImageHelper.Resize(image, (int)(image.Width * 1.5 * scale / 2), image.Height / 2);

			var noCompressionLines = ToPixelMatrix(image);

			int maxWidth = noCompressionLines.Max(l => l.Length);

			int printreg = 1;
			int countInByte = 8 * printreg;

			int lineCount = noCompressionLines.Length % countInByte == 0 ? noCompressionLines.Length / countInByte : noCompressionLines.Length / countInByte + 1;

			for (int i = 0; i < lineCount; i++)
			{
				List<IGrouping<int, bool[]>> line = noCompressionLines.Skip(i * countInByte).Take(countInByte).Select((l, index) => new { l, index }).GroupBy(x => x.index / 8, x => x.l).ToList();
				List<byte> bytes = new List<byte>(maxWidth * printreg);
				for (int column = 0; column < maxWidth; column++)
				{
					foreach (var group in line)
					{
						int num = 0;
						byte mask = 0;
						foreach (var point in group.Where(p => column < p.Length))
						{
							if (point[column])
								mask |= (byte)(1 << (7 - num));
							num++;
						}
						bytes.Add(mask);
					}
				}


				var failureBytes = new byte[] { 4, 16, 27, 28, 29, 17 };
				for (int j = 0; j < bytes.Count; j++)
				{
					if (failureBytes.Contains(bytes[j]))
					{
						bytes[j] = 128;
					}
				}



				int size = 128;
				int num1 = bytes.Count / size + 1;
				for (int j = 0; j < num1; ++j)
				{
					var line1 = bytes.Skip(j * size).Take(size).ToArray();
					if (scale == 1)
						Protocol.WriteImageData(line1);
					else
						Protocol.WriteImageDataAlternate(line1);

				}

				Protocol.LineFeed();
				Thread.Sleep(150);
			}

			Protocol.SetLineSpacing(LineSpacing.Default);
		}

		public void SendRaw(byte[] data)
		{
			Protocol.WriteRaw(data);
		}

		public void EndDocument()
		{
		}

		public byte GetFeedLinesBeforeCut()
		{
			return 6;
		}

		public void Dispose()
		{
			Protocol.Dispose();
		}

		protected PrinterStatus ReadPrinterStatus()
		{
			try
			{
				return Protocol.GetPrinterStatus();
			}
			catch (Exception ex)
			{
				Log.Error(DradaRex.Resources.BaseResources.ActionErrorPrinterStatus, ex);
				return null;
			}
		}

		protected OfflineStatus ReadOfflineStatus()
		{
			try
			{
				return Protocol.GetOfflineStatus();
			}
			catch (Exception ex)
			{
				Log.Error(DradaRex.Resources.BaseResources.ActionErrorDisplayStatus, ex);
				return null;
			}
		}

		private ErrorStatus ReadErrorStatus()
		{
			try
			{
				return Protocol.GetErrorStatus();
			}
			catch (Exception ex)
			{
				Log.Error(DradaRex.Resources.BaseResources.ActionErrorScannerStatus, ex);
				return null;
			}
		}

		private PaperStatus ReadPaperStatus()
		{
			try
			{
				return Protocol.GetPaperStatus();
			}
			catch (Exception ex)
			{
				Log.Error(DradaRex.Resources.BaseResources.ActionErrorCashboxStatus, ex);
				return null;
			}
		}

		public void ResetSettings()
		{
			Protocol.Reset();
			Protocol.ClearBuffer();
			Protocol.SetPrintAreaWidth(ushort.MaxValue);
			Protocol.SetPrintMode(0, 0);
			Protocol.SetCharacterSpacing(0);
			Protocol.SetLeftMargin(0);
			Protocol.SetAlignment(48);
			Protocol.SetLineSpacing(LineSpacing.Default);
			Protocol.SelectCodePage(CodePage.Default);
			Protocol.SetUpsideDown(false);
			Protocol.Flush();
		}

		public bool SupportsQrCode()
		{
			return false;
		}

		public void PrintQrCode(string text, DradaRex.PrintModule.Devices.Enums.QRSizeEnum size)
        {
			throw new InvalidOperationException(DradaRex.Resources.BaseResources.ErrorFiscalPrinter);
        }



		#endregion
	}
}
