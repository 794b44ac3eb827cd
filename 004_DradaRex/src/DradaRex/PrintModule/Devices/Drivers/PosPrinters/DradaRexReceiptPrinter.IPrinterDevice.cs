using DradaRex.PrintModule.Devices.Drivers.Printers;

namespace DradaRex.PrintModule.Devices.Drivers.PosPrinters
{
	/// <summary>Принтер OPOS как принтер кассы (<see cref="PrinterFacade"/>): строки, подача и отрезка его командами</summary>
	internal partial class DradaRexReceiptPrinter : IPrinterDevice
	{
		public IFontMetrics GetFontMetrics(PrinterFont font)
		{
			return GetRawCharacteristic(font);
		}

		public void PrintText(PrinterFont font, string text)
		{
			Print(font, text);
		}

		public void FeedLines(byte lines)
		{
			LineFeed(lines);
		}

		public void Cut()
		{
			CutWithLineFeed(BlaCutType.Full);
		}
	}
}
