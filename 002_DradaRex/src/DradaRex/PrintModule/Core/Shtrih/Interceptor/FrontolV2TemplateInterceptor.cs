using System;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Document;
using DradaRex.PrintModule.Core.Shtrih.Elements;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Tokens;
using DradaRex.Utils;
using System.Text.RegularExpressions;
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptor
{
	[Interceptor(InterceptorType.FrontolV2Template)]
	class FrontolV2TemplateInterceptor : PrintTextInterceptor
	{
		readonly MiniFSMTable<FsmState, FsmSignal> stFSM;
		protected OperationTypeEnum operationType;
		readonly Regex rgNonFiscalChqLinePattern;
		string operationString;
		TextPrintingState textPrintingState;

		public FrontolV2TemplateInterceptor(Document.PrintDocument aDoc) : base(aDoc)
		{
			rgNonFiscalChqLinePattern = new Regex(@"^sgfd[0-9A-Za-z];");
			textPrintingState = TextPrintingState.SingleLine;

			stFSM = new MiniFSMTable<FsmState, FsmSignal>(FsmState.WaitStartDoc);
			stFSM.Register(FsmSignal.OpenReceipt, FsmState.WaitStartDoc, FsmState.ReceiptOpened);

			stFSM.Register(FsmSignal.OperationTextStart, FsmState.WaitStartDoc, FsmState.WaitStartDoc);
			stFSM.Register(FsmSignal.OperationTextStart, FsmState.ReceiptOpened, FsmState.OperationText);
			stFSM.Register(FsmSignal.OperationTextStart, FsmState.Item, FsmState.OperationText);
			stFSM.Register(FsmSignal.OperationTextStart, FsmState.Discount, FsmState.OperationText);
			stFSM.Register(FsmSignal.OperationTextStart, FsmState.OperationText, FsmState.OperationText);
			stFSM.Register(FsmSignal.OperationTextStart, FsmState.StornoItem, FsmState.OperationText);
			stFSM.Register(FsmSignal.OperationTextStart, FsmState.StornoDiscount, FsmState.OperationText);

			stFSM.Register(FsmSignal.Item, FsmState.OperationText, FsmState.Item);
			stFSM.Register(FsmSignal.Item, FsmState.WaitStartDoc, FsmState.FirstItem);
			stFSM.Register(FsmSignal.Item, FsmState.ReceiptOpened, FsmState.Item);
			stFSM.Register(FsmSignal.Item, FsmState.FirstItem, FsmState.Item);
			stFSM.Register(FsmSignal.Item, FsmState.Item, FsmState.Item);
			stFSM.Register(FsmSignal.Item, FsmState.StornoItem, FsmState.Item);
			stFSM.Register(FsmSignal.Item, FsmState.Discount, FsmState.Item);
			stFSM.Register(FsmSignal.Item, FsmState.StornoDiscount, FsmState.Item);

			stFSM.Register(FsmSignal.Discount, FsmState.OperationText, FsmState.Discount);
			stFSM.Register(FsmSignal.Discount, FsmState.Item, FsmState.Discount);
			stFSM.Register(FsmSignal.Discount, FsmState.FirstItem, FsmState.Discount);
			stFSM.Register(FsmSignal.Discount, FsmState.StornoDiscount, FsmState.Discount);
			stFSM.Register(FsmSignal.Discount, FsmState.Discount, FsmState.Discount);

			stFSM.Register(FsmSignal.StornoItem, FsmState.OperationText, FsmState.StornoItem);
			stFSM.Register(FsmSignal.StornoItem, FsmState.Item, FsmState.StornoItem);
			stFSM.Register(FsmSignal.StornoItem, FsmState.FirstItem, FsmState.StornoItem);
			stFSM.Register(FsmSignal.StornoItem, FsmState.StornoItem, FsmState.StornoItem);
			stFSM.Register(FsmSignal.StornoItem, FsmState.StornoDiscount, FsmState.StornoItem);

			stFSM.Register(FsmSignal.StornoDiscount, FsmState.OperationText, FsmState.StornoDiscount);
			stFSM.Register(FsmSignal.StornoDiscount, FsmState.Discount, FsmState.StornoDiscount);
			stFSM.Register(FsmSignal.StornoDiscount, FsmState.StornoDiscount, FsmState.StornoDiscount);
			stFSM.Register(FsmSignal.StornoDiscount, FsmState.StornoItem, FsmState.StornoDiscount);

			stFSM.Register(FsmSignal.Payment, FsmState.OperationText, FsmState.Payment);
			stFSM.Register(FsmSignal.Payment, FsmState.Item, FsmState.Payment);
			stFSM.Register(FsmSignal.Payment, FsmState.Discount, FsmState.Payment);
			stFSM.Register(FsmSignal.Payment, FsmState.FirstItem, FsmState.Payment);
			stFSM.Register(FsmSignal.Payment, FsmState.StornoItem, FsmState.Payment);
			stFSM.Register(FsmSignal.Payment, FsmState.StornoDiscount, FsmState.Payment);

			stFSM.Register(FsmSignal.CloseReceipt, FsmState.WaitStartDoc, FsmState.Closed);
		}


		public override void Process(IPrintToken token)
		{
			try
			{
				var signal = defineSignalByToken(token);
				if (signal != FsmSignal.ItemNameContinuation)
					textPrintingState = TextPrintingState.SingleLine;

				switch (signal)
				{
					case FsmSignal.Comment:
						printComment((CommentPrintToken)token);
						return;
					case FsmSignal.CloseReceipt:
						stFSM.Reset(FsmState.WaitStartDoc);
						break;
					case FsmSignal.Unknown:
						return;
					case FsmSignal.Text:
						if (stFSM.CurrentState == FsmState.OperationText)
							operationString = string.Concat(operationString, ((FormatedStringPrintToken)token).formatedString, " ");
						return;
					case FsmSignal.ItemName:
						setItemName(token);
						return;
					case FsmSignal.FormattedText:
						printFormattedText((FormatedStringPrintToken)token);
						return;
					case FsmSignal.ItemNameContinuation:
						appendItemName((FormatedStringPrintToken)token);
						return;
					case FsmSignal.ItemCode:
						setItemCode((ItemAttributePrintToken)token);
						return;
					case FsmSignal.NotSupported:
						SetResultCode(ResultCodes.CommandNotSupported);
						break;
				}

				switch (stFSM.GetNextState(signal))
				{
					case FsmState.ReceiptOpened:
						operationType = ((OpenReceiptPrintToken)token).OperationType;
						doc.Receipt.Builder.OpenReceipt();
						break;
					case FsmState.FirstItem:
						operationType = ((OperationPrintToken)token).OperationType;
						doc.Receipt.Builder.OpenReceipt();
						registerItem((ItemPrintToken)token);
						break;
					case FsmState.OperationText:
						operationString = string.Empty;
						break;
					case FsmState.Item:
						registerItem((ItemPrintToken)token);
						operationString = string.Empty;
						break;
					case FsmState.StornoItem:
						stornoItem((StornoItemPrintToken)token);
						operationString = string.Empty;
						break;
					case FsmState.Discount:
						addDiscount((DiscountPrintToken)token);
						break;
					case FsmState.StornoDiscount:
						stornoDiscount((StornoDiscountPrintToken)token);
						break;
					case FsmState.Payment:
						addPayment((PaymentPrintToken)token);
						stFSM.Reset(FsmState.WaitStartDoc);
						return;
					case FsmState.Closed:
						closeReceipt((CloseReceiptPrintToken)token);
						stFSM.Reset(FsmState.WaitStartDoc);
						return;
				}

				stFSM.Signal(signal);
			}
			catch (MiniFSMException me)
			{
				throw new CommandExecutionException(ResultCodes.XMLSyntaxError, String.Concat("Синтаксическая ошибка входного XML-файла:", me.Message));
			}
		}

		private void printFormattedText(FormatedStringPrintToken token)
		{
			string text = token.formatedString;
			if (!FrontolPatterns.FormatPattern.IsMatch(text))
				return;
			string value = FrontolPatterns.FormatPattern.Match(text).Groups["number"].Value;
			doc.Receipt.Builder.PrintText(value);
		}

		private void setItemCode(ItemAttributePrintToken token)
		{
			var item = doc.Receipt.OfType<ItemPrintToken>().LastOrDefault();
			if (item == null)
				return;
			var attribute = (CodeAttribute)token.Attribute;
			item.Text = CodeFormatter.Format(attribute.Code);
			doc.Receipt.Builder.PrintText(item.Text);
		}

		private void printComment(CommentPrintToken token)
		{
			if (token.Comment != null)
				doc.Receipt.Builder.PrintText(token.Comment);
		}

		private void appendItemName(FormatedStringPrintToken token)
		{
			string name = null;
			if (textPrintingState == TextPrintingState.MultiLineName)
				name = token.formatedString;

			if (FrontolPatterns.MultiLineNameStartPattern.IsMatch(token.formatedString))
			{
				name = FrontolPatterns.MultiLineNameStartPattern.Match(token.formatedString).Groups["number"].Value;
				textPrintingState = TextPrintingState.MultiLineName;
			}
			if (FrontolPatterns.MultiLineNameEndPattern.IsMatch(token.formatedString))
			{
				name = FrontolPatterns.MultiLineNameEndPattern.Match(token.formatedString).Groups["number"].Value;
				textPrintingState = TextPrintingState.SingleLine;
			}

			if (StringUtils.IsBlank(name))
				return;
			var item = doc.Receipt.OfType<ItemPrintToken>().LastOrDefault();
			if (item == null)
				return;
			item.Text += name;
			doc.Receipt.Builder.SetItemName(item.Text);
		}

		private void setItemName<T>(T token) where T : IPrintToken
		{
			string name = null;
			var textToken = token as FormatedStringPrintToken;
			if (textToken != null)
			{
				name = FrontolPatterns.ItemNamePattern.Match(textToken.formatedString).Groups["number"].Value;
			}
			else
			{
				var nameToken = token as ItemNamePrintToken;
				if (nameToken != null)
				{
					name = nameToken.Name.Value;
				}
				else
				{
					var attributeToken = token as ItemAttributePrintToken;
					if (attributeToken != null)
					{
						var attribute = attributeToken.Attribute as NameAttribute;
						if (attribute != null)
							name = attribute.Name.Value;
					}
				}
			}

			if (StringUtils.IsBlank(name))
				return;
			var item = doc.Receipt.OfType<ItemPrintToken>().LastOrDefault();
			if (item == null)
				return;
			item.Text = name;
			doc.Receipt.Builder.SetItemName(name);
		}

		protected virtual void registerItem(ItemPrintToken token)
		{
			ITax tax = token.Tax ?? doc.Receipt.GetSettings<TaxList>().First(x => ((TaxInfo)x).IsDefault == 1);
			var operation = new ItemOperation
			{
				OperationType = operationType,
				ProductInfo = token.ProductInfo,
				Price = token.Price,
				Tax = tax,
				Amount = token.Amount,
				Department = token.Department,
				Name = removeCode(ValueUtils.Coalesce<string>(token.Name, TextUtils.Normalize(operationString))),
				Code = extractCode(token.Name)
			};
			doc.Receipt.Builder.AddItem(operation);
		}

		protected string removeCode(string name)
		{
			if (string.IsNullOrEmpty(name))
				return name;

			var match = FrontolPatterns.CodePrefixPattern.Match(name);
			if (match.Success)
			{
				string code = match.Groups["number"].Value;
				name = name.Substring(code.Length + 2, name.Length - code.Length - 2);
				return name;
			}

			match = FrontolPatterns.CodeSuffixPattern.Match(name);
			if (match.Success)
			{
				string code = match.Groups["number"].Value;
				name = name.Substring(0, name.Length - code.Length - 3);
				return name;
			}

			return name;
		}

		protected string extractCode(string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;

			var match = FrontolPatterns.CodePrefixPattern.Match(name);
			if (match.Success)
				return match.Groups["number"].Value;

			match = FrontolPatterns.CodeSuffixPattern.Match(name);
			if (match.Success)
				return match.Groups["number"].Value;

			return null;
		}

		private void stornoItem(StornoItemPrintToken token)
		{
			ITax tax = token.Tax ?? doc.Receipt.GetSettings<TaxList>().First(x => ((TaxInfo)x).IsDefault == 1);
			var builder = doc.Receipt.Builder;
			builder.StornoItem(new ItemOperation
			{
				OperationType = token.OperationType,
				ProductInfo = token.ProductInfo,
				Price = token.Price,
				Tax = tax,
				Amount = token.Amount,
				Department = token.Department,
				Name = token.Name,
				IsStorno = true
			});
		}

		private void addDiscount(DiscountPrintToken token)
		{
			var builder = doc.Receipt.Builder;
			builder.AddDiscount(new DiscountOperation
			{
				OperationType = operationType,
				Percent = token.Percent,
				Amount = token.Amount,
				Department = token.Department,
				Title = token.Title
			});
		}

		private void stornoDiscount(StornoDiscountPrintToken token)
		{
			var builder = doc.Receipt.Builder;
			builder.StornoDiscount(new DiscountOperation
			{
				IsStorno = true,
				OperationType = operationType,
				Percent = token.Percent,
				Amount = token.Amount,
				Department = token.Department,
				Title = token.Title
			});
		}

		private void closeReceipt(CloseReceiptPrintToken token)
		{
			doc.Receipt.Builder.CloseReceipt(new CloseOperation
			{
				OperationType = operationType,
				Totals = doc.Receipt.Totals
			});
		}

		private void addPayment(PaymentPrintToken token)
		{
			var builder = doc.Receipt.Builder;
			builder.AddPayment(new PaymentOperation
			{
				OperationType = operationType,
				Department = token.Department,
				Cash = token.Cash,
				Payments = token.Payments.ToArray(),
				PaymentType = token.PaymentType,
				Change = token.Change,
				Card = token.Card,
				Amount = token.Amount,
				Total = token.Total
			});
		}

		internal FsmSignal defineSignalByToken(IPrintToken token)
		{
			if (token is CommentPrintToken)
				return FsmSignal.Comment;
			if (token is OpenReceiptPrintToken)
				return FsmSignal.OpenReceipt;
			if (token is ItemPrintToken)
				return FsmSignal.Item;
			if (token is StornoItemPrintToken)
				return FsmSignal.StornoItem;
			if (token is DiscountPrintToken)
				return FsmSignal.Discount;
			if (token is StornoDiscountPrintToken)
				return FsmSignal.StornoDiscount;
			if (token is PaymentPrintToken)
				return FsmSignal.Payment;
			if (token is ItemNamePrintToken)
				return FsmSignal.ItemName;

			var attributeToken = token as ItemAttributePrintToken;
			if (attributeToken != null)
			{
				if (attributeToken.Attribute is NameAttribute)
					return FsmSignal.ItemName;
				if (attributeToken.Attribute is CodeAttribute)
					return FsmSignal.ItemCode;
			}
			else
			{
				var textToken = token as FormatedStringPrintToken;
				if (textToken != null)
				{
					if (rgNonFiscalChqLinePattern.IsMatch(textToken.formatedString))
						return FsmSignal.OperationTextStart;
					if (FrontolPatterns.ItemNamePattern.IsMatch(textToken.formatedString))
						return FsmSignal.ItemName;
					if (FrontolPatterns.MultiLineNameStartPattern.IsMatch(textToken.formatedString))
						return FsmSignal.ItemNameContinuation;
					if (textPrintingState == TextPrintingState.MultiLineName)
						return FsmSignal.ItemNameContinuation;
					if (FrontolPatterns.FormatPattern.IsMatch(textToken.formatedString))
						return FsmSignal.FormattedText;
					return FsmSignal.Text;
				}
			}

			return token is CloseReceiptPrintToken ? FsmSignal.CloseReceipt : FsmSignal.Unknown;
		}

		private enum FsmState
		{
			WaitStartDoc = 0,
			ReceiptOpened = 1,
			FirstItem = 2,
			Item = 3,
			StornoItem = 4,
			Discount = 5,
			StornoDiscount = 6,
			Payment = 7,
			Closed = 8,
			OperationText = 9,
		}

		internal enum FsmSignal
		{
			OpenReceipt = 0,
			Item = 1,
			StornoItem = 2,
			StornoDiscount = 3,
			Discount = 4,
			Payment = 5,
			CloseReceipt = 6,
			Unknown = 7,
			Text = 8,
			NotSupported = 9,
			ItemName = 10,
			OperationTextStart = 11,
			Comment = 12,
			ItemCode = 13,
			ItemNameContinuation = 14,
			FormattedText = 15,
		}

		internal enum TextPrintingState
		{
			SingleLine = 0,
			MultiLineName = 1,
		}
	}
}
