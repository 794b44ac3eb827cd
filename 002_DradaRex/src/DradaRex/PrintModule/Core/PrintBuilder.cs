using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.DAL.Discount;
using DradaRex.PrintModule.DAL.Tax;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core
{
	internal abstract class PrintBuilder
	{
		private readonly ReceiptContext receipt_;

		private ReceiptPrinter printer_;

		private bool feedAfterFact_;

		protected abstract void Compose();

		protected PrintBuilder
		(
			ReceiptContext receipt
		)
		{
			receipt_ = receipt;

			Printer = Receipt.Printer;

			FeedAfterFact = true;
		}

		protected ReceiptContext Receipt
		{
			get { return receipt_; }
		}

		protected ReceiptPrinter Printer
		{
			get { return printer_; }

			private set { printer_ = value; }
		}

		protected bool FeedAfterFact
		{
			get { return feedAfterFact_; }

			private set { feedAfterFact_ = value; }
		}

		protected int PrinterMaxCharactersNormal
		{
			get { return ReceiptExtensions.GetNormalLineLength(Receipt); }
		}
		protected int PrinterMaxCharactersHalf
		{
			get { return ReceiptExtensions.GetHalfLineLength(Receipt); }
		}
		protected int PrinterMaxCharactersTriple
		{
			get { return ReceiptExtensions.GetTripleLineLength(Receipt); }
		}

		public PrintBuilder WithPrinter
			( 
			ReceiptPrinter printer )
		{
			Printer = printer;

			return this;
		}

		public PrintBuilder EnableFeedAfterFact
			( 
			bool enable )
		{
			FeedAfterFact = enable;

			return this;
		}

		public void Build ()
		{
			try
			{
				var printer = Printer;

				printer.Clear();

				Compose();

				if (FeedAfterFact)
				{
					CutPaper();
				}
			}
			catch  ( Exception ex )
			{
				try
				{
					Logger.Error(StringTable.Get("", 61255), GetType().Name, ex);

					Add(p => p.AddTitle(StringTable.Get("", 60243)).AddLabel('*'));

					CutPaper();
				}
				catch (Exception error)
				{
					Logger.Error(StringTable.Get("", 62600) + error);
				}
			}
		}
		
		protected void AddSeparatorLine
			( 
			char lineChar,
			int? length = null)
		{
			this.Add
			(p =>
				{
					p.AddLabel
					(
						new string
						(
							lineChar,
							length ?? this.PrinterMaxCharactersNormal
						)
					);
				}
			);
		}

		protected void Add
			(
			Action<LineBuilder
			> compose)
		{
			ReceiptExtensions.AddLine(Receipt, compose, true);
		}

		protected void AddBeforeFactDocumentOnly
			( 
			Action<LineBuilder> compose )
		{
			ReceiptExtensions.AddLine(Receipt, compose);
		}

		protected void AddLegalEntityDocumentOnly
			( 
			Action<LineBuilder> compose )
		{
			ReceiptExtensions.AddLegalEntityLine(Receipt, compose);
		}

		protected void CutPaper ()
		{
			byte cutMode = Receipt.Printer[StringTable.Get("", 59509)];

			if (cutMode == 1)
			{
				Printer.Cut(PaperCutType.Full);
			}
			else if (cutMode == 2)
			{
				Printer.Cut(PaperCutType.Partial);
			}
		}

		protected void AddLastTextLines ()
		{
			if (Receipt.Printer[StringTable.Get("", 62085)] == 0)
			{
				return;
			}

			var lines = Receipt.Printer.GetSection<TextLineCollection>();

			AddLines(lines.Skip(lines.Count - 6));
		}

		protected void AddFirstTextLines ()
		{
			if (Receipt.Printer[StringTable.Get("", 61070)] == 0)
			{
				return;
			}

			var lines = Receipt.Printer.GetSection<TextLineCollection>();

			AddLines(lines.Take(lines.Count - 6));
		}

		private void AddLines
			(
			IEnumerable<ITextLine> lines )
		{
			foreach (var text in lines.OrderBy(n => ((TextLine)n).Order)
				.Select(n => n.Text)
				.Where(t => Validation.IsNotEmpty(t)))
			{
				Add(p => p.AddLabel(text));
			}
		}
	}
}
