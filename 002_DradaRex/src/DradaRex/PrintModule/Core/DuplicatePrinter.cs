using System;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core
{
	internal static class DuplicatePrinter
	{
		public static void PrintDuplicate
			( 
			ReceiptContext receipt, SavedReceipt document )
		{
			string text = document.Text;

			string fonts = document.Fonts;

			AddDuplicateMarks
				(
				ref text,
				ref fonts,
				(int)ReceiptExtensions.GetNormalLineLength(receipt.Printer));
		
			PrintLines( receipt, text, fonts );
		}

		private static void PrintLines
			( 
			ReceiptContext receipt,
			string text,
			string fonts 
			)
		{
			string[] lines = text
				.Replace(StringTable.Get("", 57664), string.Empty)
					.Split('\n');

			string[] fontLines = fonts
				.Replace(StringTable.Get("", 57664), string.Empty)
					.Split('\n');

			if (lines.Length != fontLines.Length)
			{
				throw new Exception(StringTable.Get("", 63322));
			}

			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i];

				PrinterFont font = PrinterFontParser.Parse(fontLines[i]);

				receipt.Printer.AddLine(font, line);
			}

			receipt.Printer.Print();
		}

		private static void AddDuplicateMarks
			( 
			ref string text,
			ref string fonts,
			int charactersPerLine 
			)
		{
			string duplicateLine = TextAlign.Center(
				CommonResource.Duplicate.ToUpper(),
				charactersPerLine,
				'-' );

			text = duplicateLine +
				StringTable.Get("", 58468) +
				text +
				StringTable.Get("", 58468) +
				duplicateLine;

			fonts = StringTable.Get("", 63698) + fonts + StringTable.Get("", 63404);
		}
	}
}
