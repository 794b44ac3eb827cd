using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Devices.TextFile.Drivers.Printers
{
	internal class ShtrihFPrinterCommonBase : IReceiptPrinter, IDisposable, IShtrihFPrinter
	{
		protected readonly byte[][] Pictures;
		private ShtrihFPrinterConnector _driver;
		private Cache<PrinterStatus> _printerStatus;
		private Cache<OfflineStatus> _offlineStatus;
		private Cache<ErrorStatus> _errorStatus;
		private Cache<PaperStatus> _paperStatus;

		public ShtrihFPrinterCommonBase(ShtrihFPrinterConnector pb)
		{
			Driver = pb;
			Driver.SetEncoding(CodePage.Windows1251);
			Pictures = new byte[1199][];
			PrinterStatusCache = new Cache<PrinterStatus>(500, LoadPrinterStatus, false);
			OfflineStatusCache = new Cache<OfflineStatus>(500, LoadOfflineStatus, false);
			ErrorStatusCache = new Cache<ErrorStatus>(500, LoadErrorStatus, false);
			PaperStatusCache = new Cache<PaperStatus>(500, LoadPaperStatus, false);
			Initialize();
		}

		public void BeginDocument()
		{
		}

		protected ShtrihFPrinterConnector Driver
		{
			get
			{
				return _driver;
			}
			set
			{
				_driver = value;
			}
		}

		protected Cache<PrinterStatus> PrinterStatusCache
		{
			get
			{
				return _printerStatus;
			}
			set
			{
				_printerStatus = value;
			}
		}

		protected Cache<OfflineStatus> OfflineStatusCache
		{
			get
			{
				return _offlineStatus;
			}
			set
			{
				_offlineStatus = value;
			}
		}

		protected Cache<ErrorStatus> ErrorStatusCache
		{
			get
			{
				return _errorStatus;
			}
			set
			{
				_errorStatus = value;
			}
		}

		protected Cache<PaperStatus> PaperStatusCache
		{
			get
			{
				return _paperStatus;
			}
			set
			{
				_paperStatus = value;
			}
		}

		protected PrinterStatus PrinterStatus
		{
			get
			{
				return PrinterStatusCache.Value;
			}
		}

		protected OfflineStatus OfflineStatus
		{
			get
			{
				return OfflineStatusCache.Value;
			}
		}

		protected ErrorStatus ErrorStatus
		{
			get
			{
				return ErrorStatusCache.Value;
			}
		}

		protected PaperStatus PaperStatus
		{
			get
			{
				return PaperStatusCache.Value;
			}
		}

		/// <inheritdoc/>
		public bool IsPaperNearEnd
		{
			get
			{
				return PaperStatus != null && PaperStatus.IsPaperNearEnd;
			}
		}

		/// <inheritdoc/>
		public bool HasRecoverableError
		{
			get
			{
				return ErrorStatus != null && ErrorStatus.IsAutoRecoverableError;
			}
		}

		/// <inheritdoc/>
		public bool IsReady
		{
			get
			{
				if (HasError || IsBusy)
				{
					return false;
				}

				return !IsPaperNearEnd;
			}
		}

		/// <inheritdoc/>
		public bool HasError
		{
			get
			{
				if (!IsStatusAvailable || !IsOnline)
				{
					return true;
				}

				if (IsCutterError || IsCutterFailure || IsCoverOpen || HasUnrecoverableError)
				{
					return true;
				}

				return HasRecoverableError;
			}
		}

		/// <inheritdoc/>
		public bool IsBusy
		{
			get
			{
				return false;
			}
		}

		/// <inheritdoc/>
		public bool IsStatusAvailable
		{
			get
			{
				return PrinterStatus != null && OfflineStatus != null && ErrorStatus != null && PaperStatus != null;
			}
		}

		/// <inheritdoc/>
		public bool IsOnline
		{
			get
			{
				return !IsOffline;
			}
		}

		/// <inheritdoc/>
		public bool IsCutterError
		{
			get
			{
				return ErrorStatus != null && ErrorStatus.IsCutterError;
			}
		}

		/// <inheritdoc/>
		public bool IsCutterFailure
		{
			get
			{
				return ErrorStatus != null && ErrorStatus.IsCutterError;
			}
		}

		/// <inheritdoc/>
		public bool IsCoverOpen
		{
			get
			{
				return OfflineStatus != null && OfflineStatus.IsCoverOpen;
			}
		}

		/// <inheritdoc/>
		public bool HasUnrecoverableError
		{
			get
			{
				return ErrorStatus != null && ErrorStatus.IsUnrecoverableError;
			}
		}

		/// <inheritdoc/>
		public bool IsOffline
		{
			get
			{
				return PrinterStatus != null && PrinterStatus.IsOffline;
			}
		}

		/// <inheritdoc/>
		public bool IsPaperOut
		{
			get
			{
				return PaperStatus != null && PaperStatus.IsPaperEnd;
			}
		}

		/// <inheritdoc/>
		public bool IsFeedButtonPressed
		{
			get
			{
				return OfflineStatus != null && OfflineStatus.IsFeedButtonPressed;
			}
		}

		/// <inheritdoc/>
		public bool IsFiscal
		{
			get
			{
				return false;
			}
		}

		/// <inheritdoc/>
		public bool CanCut
		{
			get
			{
				return true;
			}
		}

		/// <inheritdoc/>
		public virtual IPrinterSize GetFontSize(PrinterFont font)
		{
			ushort lineWidth = 572;
			byte charWidth = 13;
			byte charHeight = 24;
			byte doubleWidth = (byte)(charWidth * 2);
			byte doubleHeight = (byte)(charHeight * 2);

			switch (font)
			{
				case PrinterFont.Regular:
				case PrinterFont.Shtrih1:
					return new PrinterSize(lineWidth, charWidth, charHeight);
				case PrinterFont.DoubleWidth:
				case PrinterFont.Shtrih2:
					return new PrinterSize(lineWidth, doubleWidth, doubleHeight);
				case PrinterFont.Bold:
				case PrinterFont.Shtrih4:
					return new PrinterSize(lineWidth, doubleWidth, charHeight);
				default:
					return new PrinterSize(lineWidth, charWidth, charHeight);
			}
		}

		/// <inheritdoc/>
		public virtual void PrintText(PrinterFont font, string a)
		{
			switch (font)
			{
				case PrinterFont.Regular:
				case PrinterFont.Shtrih1:
					Driver.EmphasizeOff();
					Driver.Print(a);
					Driver.NewLine();
					return;
				case PrinterFont.DoubleWidth:
				case PrinterFont.Shtrih2:
					Driver.SetCharacterSize(CharacterHeight.Normal, CharacterWidth.Double);
					Driver.EmphasizeOn();
					Driver.Print(a);
					Driver.NewLine();
					Driver.SetCharacterSize(CharacterHeight.Normal, CharacterWidth.Normal);
					return;
				case PrinterFont.Bold:
				case PrinterFont.Shtrih4:
					Driver.EmphasizeOn();
					Driver.Print(a);
					Driver.NewLine();
					Driver.EmphasizeOff();
					return;
				default:
					Driver.EmphasizeOff();
					Driver.Print(a);
					Driver.NewLine();
					return;
			}
		}

		/// <inheritdoc/>
		public void FeedLines(byte yx)
		{
			Driver.FeedLines(yx);
		}

		/// <inheritdoc/>
		public virtual void FeedDots(byte zj)
		{
			Driver.FeedDots(zj);
		}

		/// <inheritdoc/>
		public virtual void Cut(CutMode zw)
		{
			switch (zw)
			{
				case CutMode.Full:
					Driver.FullCut();
					return;
				case CutMode.Partial:
					Driver.PartialCut();
					return;
				default:
					throw new NotSupportedException();
			}
		}

		/// <inheritdoc/>
		public virtual void FeedAndCut(CutMode aai)
		{
			FeedDots(157);
			Cut(aai);
		}

		/// <inheritdoc/>
		public virtual int GetLineWidth()
		{
			return 576;
		}

		/// <inheritdoc/>
		public void StorePicture(short aau, byte[] a)
		{
			Pictures[aau - 1] = a;
		}

		/// <inheritdoc/>
		public virtual void PrintPicture(short first, short last)
		{
			byte[][] source = Pictures.Skip(first - 1).Take(last - first + 1).ToArray();

			int width = source.Max(row => row.Length) * 8;
			int height = source.Length;

			Bitmap bitmap = CreateBitmap(width, height, source);
			try
			{
				PrintBitmap(bitmap);
			}
			finally
			{
				if (bitmap != null)
				{
					((IDisposable)bitmap).Dispose();
				}
			}
		}

		/// <inheritdoc/>
		public bool StoresPicturesInDevice
		{
			get
			{
				return false;
			}
		}

		/// <inheritdoc/>
		public void PrintBitmap(Bitmap abs)
		{
			int density = 1;
			Driver.SetLineSpacing(LineSpacingMode.Compact);

			abs = ImageHelper.Resize(abs, (int)(abs.Width * 1.5 * density / 2d), abs.Height / 2);

			bool[][] pixels = ToPixelMatrix(abs);
			int height = pixels.Length;
			int width = pixels.Max(row => row.Length);
			int bands = 1;
			int bandHeight = 8 * bands;
			int bandCount = height % bandHeight == 0 ? height / bandHeight : height / bandHeight + 1;

			for (int band = 0; band < bandCount; band++)
			{
				List<IGrouping<int, bool[]>> groups = pixels
					.Skip(band * bandHeight)
					.Take(bandHeight)
					.Select((row, index) => new Pair<bool[], int>(row, index))
					.GroupBy(pair => pair.Second / 8, pair => pair.First)
					.ToList();

				List<byte> list = new List<byte>(width * bands);
				for (int i = 0; i < width; i++)
				{
					foreach (IGrouping<int, bool[]> grouping in groups)
					{
						int bit = 0;
						byte b = 0;

						foreach (bool[] row in grouping)
						{
							if (i < row.Length)
							{
								if (row[i])
								{
									b |= (byte)(1 << 7 - bit);
								}
								bit++;
							}
						}

						list.Add(b);
					}
				}

				for (int j = 0; j < list.Count; j++)
				{
					if (CollectionHelper.IsIn(list[j], new byte[] { 4, 16, 27, 28, 29, 17 }))
					{
						list[j] = 128;
					}
				}

				int chunkSize = 128;
				int chunkCount = list.Count / chunkSize + 1;

				for (int k = 0; k < chunkCount; k++)
				{
					byte[] chunk = list.Skip(k * chunkSize).Take(chunkSize).ToArray();

					if (density == 1)
					{
						Driver.PrintBitImage8(chunk);
					}
					else
					{
						Driver.PrintBitImage24(chunk);
					}
				}

				Driver.NewLine();
			}

			Driver.SetLineSpacing(LineSpacingMode.Default);
		}

		/// <inheritdoc/>
		public void SendRaw(byte[] ace)
		{
			Driver.SendRaw(ace);
		}

		/// <inheritdoc/>
		public void EndDocument()
		{
		}

		/// <inheritdoc/>
		public byte GetMinFeedDots()
		{
			return 6;
		}

		public void Dispose()
		{
			Driver.Dispose();
		}

		protected PrinterStatus LoadPrinterStatus()
		{
			try
			{
				return Driver.ReadPrinterStatus();
			}
			catch (Exception ex)
			{
				Log.Error(Strings.Decrypt("", 60477), new object[]
				{
					ex
				});
				return null;
			}
		}

		protected OfflineStatus LoadOfflineStatus()
		{
			try
			{
				return Driver.ReadOfflineStatus();
			}
			catch (Exception ex)
			{
				Log.Error(Strings.Decrypt("", 59915), new object[]
				{
					ex
				});
				return null;
			}
		}

		private ErrorStatus LoadErrorStatus()
		{
			try
			{
				return Driver.ReadErrorStatus();
			}
			catch (Exception ex)
			{
				Log.Error(Strings.Decrypt("", 59014), new object[]
				{
					ex
				});
				return null;
			}
		}

		private PaperStatus LoadPaperStatus()
		{
			try
			{
				return Driver.ReadPaperStatus();
			}
			catch (Exception ex)
			{
				Log.Error(Strings.Decrypt("", 59434), new object[]
				{
					ex
				});
				return null;
			}
		}

		protected virtual void Initialize()
		{
			Driver.Initialize();
			Driver.SetPrintAreaWidth(65535);
			Driver.SetMotionUnits(0, 0);
			Driver.SetRightSideSpacing(0);
			Driver.SetLeftMargin(0);
			Driver.SetJustification(48);
			Driver.SetLineSpacing(LineSpacingMode.Default);
			Driver.SelectCodePage(CodePage.Windows1251);
			Driver.SetUpsideDown(false);
			Driver.SelectDefaultFont();
		}

		/// <summary>
		/// Initialize bitmap
		/// </summary>
		protected static Bitmap CreateBitmap(int pc, int a, byte[][] b)
		{
			Bitmap bitmap = new Bitmap(pc, a, PixelFormat.Format1bppIndexed);

			for (int num = 0; num < a; num++)
			{
				byte[] array = b[num].Select(value => ByteHelper.Invert(value)).ToArray();
				BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, num, bitmap.Width, 1), ImageLockMode.ReadWrite, bitmap.PixelFormat);

				Marshal.Copy(array, 0, bitmapData.Scan0, array.Length);

				bitmap.UnlockBits(bitmapData);
			}

			return bitmap;
		}

		/// <summary>
		/// Convert bitmap to bool[][] array
		/// </summary>
		protected static bool[][] ToPixelMatrix(Bitmap pd)
		{
			bool[][] pixels = new bool[pd.Size.Height][];

			for (int y = 0; y < pd.Size.Height; y++)
			{
				pixels[y] = new bool[pd.Size.Width];

				for (int x = 0; x < pd.Size.Width; x++)
				{
					Color pixel = pd.GetPixel(x, y);
					pixels[y][x] = pixel.R + pixel.G + pixel.B != 765;
				}
			}

			return pixels;
		}

		/// <inheritdoc/>
		public bool SupportsQr()
		{
			return false;
		}

		/// <inheritdoc/>
		public void PrintQR(string acq, QRSizeEnum a)
		{
			throw new InvalidOperationException(Strings.Decrypt("", 59216));
		}
	}
}
