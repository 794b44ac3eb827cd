using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Enums;
using ZXing;
using ZXing.Common;

using Microsoft.PointOfService;

using Encoder = System.Drawing.Imaging.Encoder;

namespace DradaRex.PrintModule.Devices.Drivers.PosPrinters
{
	internal partial class DradaRexReceiptPrinter : IReceiptPrinter
	{
		private readonly byte[][] bitImages;
		private readonly PrinterBridge rawPrinter;
		private readonly DirectoryInfo _bitmapStore;
		public DradaRexReceiptPrinter(string posPrinterName, int delay, int tries, int retryDelay, DirectoryInfo bitmapStore)
		{
			_bitmapStore = bitmapStore;
			if (!bitmapStore.Exists)
				bitmapStore.Create();

			bitImages = new byte[1199][];
			rawPrinter = new PrinterBridge(posPrinterName, delay, tries, retryDelay);
		}

		public void ResetPaperMovedCounter()
		{
		}

		#region Printer Status

		public bool IsPrinterOk => !IsPrinterOutOfPaper && !IsPrinterNotFree;

		public bool IsPrinterOutOfPaper => !IsPrinterOnline || !IsCoverClosed || IsInitializing || IsBusy || IsRecEmpty || IsRecPaperCut;

		public bool IsPrinterNotFree => rawPrinter.IsBusy;

		public bool IsPrinterOnline => rawPrinter.IsAvailable;

		public bool IsCoverClosed => !IsCoverOpen;

		public bool IsCoverOpen => rawPrinter.IsCoverOpen == true;

		public bool IsRecEmpty => rawPrinter.IsRecEmpty == true;

		public bool IsInitializing => false;

		public bool IsBusy => false;

		public bool IsRecPaperCut => false;

		public bool IsRecBitmap => false;

		public bool IsNearEnd => rawPrinter.IsRecNearEnd == true;

		public bool IsPrinterNotOk => false;

		public bool IsPrinterPresent => true;

		#endregion

		#region Printing

		public RawCharacteristic GetRawCharacteristic(PrinterFont font)
			=> new RawCharacteristic((ushort)rawPrinter.RecLineWidth, (byte)(rawPrinter.RecLineWidth / rawPrinter.RecLineChars), (byte)rawPrinter.RecLineHeight);

		public void Print(PrinterFont font, string txt)
		{
			switch (font)
			{
				case PrinterFont.Regular:
				case PrinterFont.Shtrih1:
					rawPrinter.PrintText(txt);
					break;
				case PrinterFont.DoubleWidth:
				case PrinterFont.Shtrih2:
					rawPrinter.PrintText(txt, 2);
					break;
				case PrinterFont.Bold:
				case PrinterFont.Shtrih4:
					rawPrinter.PrintBoldText(txt);
					break;
				default:
					rawPrinter.PrintText(txt);
					break;
			}
		}

		public void LineFeed(byte lines = 1)
		{
			rawPrinter.PrintText(lines);
		}

		public void Speed(byte speed = 0)
		{
		}

		public void Cut(BlaCutType cutType)
		{
			switch (cutType)
			{
				case BlaCutType.Full:
					rawPrinter.CutPaper(100);
					return;
				case BlaCutType.Partial:
					rawPrinter.CutPaper(90);
					return;
				default:
					throw new NotSupportedException();
			}
		}

		public void CutWithLineFeed(BlaCutType cutType)
		{
			LineFeed(2);
			Cut(cutType);
		}

		public int GetRecLineChars()
		{
			return rawPrinter.RecLineChars;
		}

		public void PrintRasterImage(short width, byte[] data)
		{
			bitImages[width - 1] = data;
		}

		public void PrintRasterImage(short x, short y)
		{
			PrintRasterImageCore((short)x, (short)y);
		}

		public bool CanPrintRasterImage => true;

		public void PrintQR(Bitmap image)
		{
		}

		public void PrintGuillotineCutAndDriveout(byte[] e)
		{
		}

		public void Initialize()
		{ }

		public byte GetDradaRexCodePage()
		{
			return (byte)0;
		}

		public void Dispose()
		{
			rawPrinter.Dispose();
		}

		private void PrintRasterImageCore(short no, short ht)
		{
			FileInfo bitmapFile = new FileInfo(Path.Combine(_bitmapStore.ToString(), @"POS_PRINTER.BMP"));
			int maxWidth = bitImages.Where(x=>x != null).Max(x => x.Length);

			using (Bitmap bitmap = new Bitmap(maxWidth * 8, ht, System.Drawing.Imaging.PixelFormat.Format1bppIndexed))
			{
				for (int i = no - 1; i < ht; i++)
				{
					byte[] bytes = (bitImages[i] ?? new byte[maxWidth]).Select(x=>(byte)~x).ToArray();

					System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(0, i, bitmap.Width, 1),
						System.Drawing.Imaging.ImageLockMode.ReadWrite,
						bitmap.PixelFormat);

					Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);

					bitmap.UnlockBits(data);
				}

				using (FileStream fs = bitmapFile.OpenWrite())
					bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Bmp);

				rawPrinter.PrintBitmap(bitmapFile.ToString(), -11, -2);
				Array.Clear(bitImages, 0, bitImages.Length);
			}
		}
		#endregion

		public bool IsGuillotineCutAndDriveoutBlocked()
		{
			return false;
		}

		public void PrintQR(string strQR, QRSizeEnum sizeQr)
		{
			throw new InvalidOperationException("DradaRex printer doesn't support PrintQR with string parameters");

		}
	}
}
