using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Comparers;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core.Commands
{
    internal abstract class ShiftReportTemplateBuilder : DocumentTemplateBuilder
    {
        private ReportTemplateData _report;

        protected ShiftReportTemplateBuilder(TemplateBuilderData builderData) : base(builderData)
        {
        }

        protected ReportTemplateData Report
        {
            get { return _report; }
            private set { _report = value; }
        }

        public ShiftReportTemplateBuilder FillModel(ReportTemplateData report)
        {
            Report = report;
            return this;
        }

        protected void PrintOperationTotals(Dictionary<OperationTypeEnum, OperationTotalData> operations)
        {
            foreach (var data in operations.OrderBy(item => item.Key, new OperationTypeComparer()))
            {
                Add(builder => builder.PrintLeft(string.Format(CommonResource.TotalOperationMessage, data.Value.Count, GetDisplayNamePlural(data.Key).ToUpper())).PrintRight(data.Value.Amount.ToString(NumericFormat, CultureInfo.InvariantCulture)));
            }
        }

        protected void PrintSums(NonNullableSumsData sums)
        {
            PrintSums(sums.Sell, sums.Buy, sums.ReturnSell, sums.ReturnBuy);
        }

        protected void PrintSums(decimal sell, decimal buy, decimal returnSell, decimal returnBuy)
        {
            Add(builder => builder.PrintLeft(NameResource.SellsTotalCount.ToUpper()).PrintRight(sell.ToString(NumericFormat, CultureInfo.InvariantCulture)));
            Add(builder => builder.PrintLeft(NameResource.PurchasesTotalCount.ToUpper()).PrintRight(buy.ToString(NumericFormat, CultureInfo.InvariantCulture)));
            Add(builder => builder.PrintLeft(NameResource.SellsTotalReturn.ToUpper()).PrintRight(returnSell.ToString(NumericFormat, CultureInfo.InvariantCulture)));
            Add(builder => builder.PrintLeft(NameResource.PurchasesTotalReturn.ToUpper()).PrintRight(returnBuy.ToString(NumericFormat, CultureInfo.InvariantCulture)));
        }

        protected override void PrintHeader(string title)
        {
            base.PrintHeader(title);
            if (ValueHelper.HasValue(BuilderData.Configuration.Device.Requisites.HeaderText) && Report.Type == ReportTypeEnum.Z)
            {
                Add(builder => builder.PrintSimple(BuilderData.Configuration.Device.Requisites.HeaderText));
            }

            Add(builder => builder.PrintSimple(string.Format("{0} №{1}", NameResource.ReportZXShiftNumber.ToUpper(), Report.ShiftNumber)));
            if (Report.CloseOn.HasValue)
            {
                Add(builder => builder.PrintSimple("{0}-{1}", DateFormatter.Format(Report.StartOn), DateFormatter.Format(Report.CloseOn.Value)));
            }
            else
            {
                Add(builder => builder.PrintSimple("{0}-{1}", DateFormatter.Format(Report.StartOn), DateFormatter.Format(Report.ReportOn)));
            }
        }
    }
}
