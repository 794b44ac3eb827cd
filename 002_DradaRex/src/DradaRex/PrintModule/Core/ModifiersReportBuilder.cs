using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Discount;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core
{
	internal class ModifiersReportBuilder : ReportBuilder
	{
		public ModifiersReportBuilder
			( 
			ReceiptContext p )
			
			: base(p)
		{
		}

		protected override void Compose ()
		{
			AddDiscount();

			AddMarkup();
		}

		private void AddDiscount ()
		{
			var discount = UserData.Modificators
				.Where(m => m.Type == ModifierTypeEnum.Discount)
				.Select(m => m.Operations)
				.FirstOrDefault();

			AddDiscountMarkup(NameResource.ReportZXDiscountSum.ToUpper(), discount);
		}

		private void AddMarkup ()
		{
			var markup = UserData.Modificators
				.Where(m => m.Type == ModifierTypeEnum.Markup)
				.Select(m => m.Operations)
				.FirstOrDefault();

			AddDiscountMarkup(NameResource.ReportZXMarkupSum.ToUpper(), markup);
		}

		private void AddDiscountMarkup
			(
			string title,
			Dictionary<OperationTypeEnum, OperationSummary> operations )
		{
			if (operations == null)
			{
				operations = new Dictionary<OperationTypeEnum, OperationSummary>(4);
			}

			operations = AddMissingOperations(operations);

			AddSeparatorLine('-');

			Add(p => p.AddTitle(title));

			AddSeparatorLine('-');

			AddOperations(operations);
		}

		private Dictionary<OperationTypeEnum, OperationSummary> AddMissingOperations
			( 
			Dictionary<OperationTypeEnum, OperationSummary> operations )
		{
			if (operations.ContainsKey(OperationTypeEnum.Sell) == false)
			{
				operations.Add
					(
					OperationTypeEnum.Sell,
					new OperationSummary
					{
						Amount = decimal.Zero,

						Count = 0
					}
					);
			}

			if (operations.ContainsKey(OperationTypeEnum.Buy) == false)
			{
				operations.Add
					(
					OperationTypeEnum.Buy,
					new OperationSummary
					{
						Amount = decimal.Zero,

						Count = 0
					}
					);
			}

			if (operations.ContainsKey(OperationTypeEnum.SellReturn) == false)
			{
				operations.Add
					(
					OperationTypeEnum.SellReturn,
					new OperationSummary
					{
						Amount = decimal.Zero,

						Count = 0
					}
					);
			}

			if (operations.ContainsKey(OperationTypeEnum.BuyReturn) == false)
			{
				operations.Add
					(
					OperationTypeEnum.BuyReturn,
					new OperationSummary
					{
						Amount = decimal.Zero,

						Count = 0
					}
					);
			}

			return operations;
		}
	}
}
