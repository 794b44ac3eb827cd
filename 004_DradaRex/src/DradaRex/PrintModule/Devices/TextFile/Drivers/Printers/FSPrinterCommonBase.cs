using DradaRex.PrintModule.Devices.Drivers.Printers;

namespace DradaRex.PrintModule.Devices.TextFile.Drivers.Printers
{
	/// <inheritdoc cref="IShtrihFPrinter"/>
	internal class FSPrinterCommonBase : ShtrihFPrinterCommonBase
	{
		public FSPrinterCommonBase(ShtrihFPrinterConnector pb) : base(pb)
		{
		}

		/// <inheritdoc/>
		protected override void Initialize()
		{
			Driver.Initialize();
			Driver.SetPrintAreaWidth(65535);
			Driver.SetMotionUnits(0, 0);
			Driver.SetRightSideSpacing(0);
			Driver.SetLeftMargin(0);
			Driver.SetJustification(48);
			Driver.SetLineSpacing(LineSpacingMode.Default);
			Driver.SelectCodePage(CodePage.Windows1251);
		}

		public override void PrintText(PrinterFont font, string a)
		{
			switch (font)
			{
				case PrinterFont.Regular:
				case PrinterFont.Shtrih1:
					Driver.SetPrintMode(false, false, false, false, false);
					Driver.Print(a);
					Driver.NewLine();
					return;
				case PrinterFont.DoubleWidth:
				case PrinterFont.Shtrih2:
					Driver.SetPrintMode(false, false, true, true, false);
					Driver.Print(a);
					Driver.NewLine();
					Driver.SetPrintMode(false, false, false, false, false);
					return;
				case PrinterFont.Bold:
				case PrinterFont.Shtrih4:
					Driver.SetPrintMode(false, false, false, true, false);
					Driver.Print(a);
					Driver.NewLine();
					Driver.SetPrintMode(false, false, false, false, false);
					return;
				default:
					Driver.SetPrintMode(false, false, false, false, false);
					Driver.Print(a);
					Driver.NewLine();
					return;
			}
		}

		public override void FeedDots(byte zj)
		{
			if (zj < 6)
			{
				zj = 6;
			}

			base.FeedDots(zj);
		}
	}
}
