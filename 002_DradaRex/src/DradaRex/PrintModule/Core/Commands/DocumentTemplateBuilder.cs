using System;
using System.Linq;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.Resources;
using DradaRex.ServiceContracts.Devices;

namespace DradaRex.PrintModule.Core.Commands
{
    internal abstract class DocumentTemplateBuilder : TemplateBuilderBase
    {
        protected DocumentTemplateBuilder(TemplateBuilderData builderData) : base(builderData)
        {
        }

        protected virtual void PrintHeader(string title)
        {
            AddLine();
            var lines = StringHelper.SplitLines(StringHelper.Wrap(BuilderData.Configuration.Device.Requisites.Address, (int)TemplateHelper.GetLineWidth(BuilderData), " ", ' '));
            for (int i = 0; i < lines.Length; i++)
            {
                var text = lines[i];
                Add(builder => builder.PrintSimple(text.Trim()));
            }

            Add(builder => builder.PrintLeft(NameResource.XIN).PrintRight(BuilderData.Configuration.Device.Requisites.Xin));
            Add(builder => builder.PrintLeft(NameResource.CashboxSN).PrintRight(BuilderData.Configuration.Device.Requisites.SerialNumber));
            Add(builder => builder.PrintLeft(NameResource.CashboxCodeSRC).PrintRight(BuilderData.Configuration.Device.Requisites.CodeSrc));
            Add(builder => builder.PrintSimple(title));
        }

        protected static string GetDisplayNamePlural(OperationTypeEnum operationType) => operationType switch
        {
            OperationTypeEnum.Sell => CommonResource.SalesPlural,
            OperationTypeEnum.Buy => CommonResource.PurchasesPlural,
            OperationTypeEnum.ReturnSell => CommonResource.ReturnSalesPlural,
            OperationTypeEnum.ReturnBuy => CommonResource.ReturnPurchasesPlural,
            _ => operationType.ToString()
        };

        protected static string GetDisplayNamePlural(ModifierTypeEnum modifierType) => modifierType switch
        {
            ModifierTypeEnum.Discount => CommonResource.Discounts,
            ModifierTypeEnum.Markup => CommonResource.Markups,
            _ => throw new NotImplementedException()
        };

        protected static string GetDisplayName(MoneyPlacementTypeEnum placementType) => placementType switch
        {
            MoneyPlacementTypeEnum.Deposit => CommonResource.Deposits.ToUpper(),
            MoneyPlacementTypeEnum.Withdrawal => CommonResource.Withdrawals.ToUpper(),
            _ => placementType.ToString()
        };

        protected void PrintOffline()
        {
            Add(this.PrintOffline);
        }

        protected void PrintOffline(string fdoName)
        {
            Add(builder => builder.PrintLeft(StringHelper.Wrap(string.Concat(CommonResource.GeneratedByFdo, ": ", fdoName), (int)TemplateHelper.GetLineWidth(BuilderData), " ")));
        }

        private void PrintOffline(LineBuilder builder)
        {
            builder.PrintLeft(StringHelper.Wrap(CommonResource.DocumentGeneratedOffline, (int)TemplateHelper.GetLineWidth(BuilderData), " "));
        }
    }
}
