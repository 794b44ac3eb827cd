using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Comparers;
using DradaRex.Resources;
using DradaRex.Utils.Extensions;

namespace DradaRex.PrintModule.Core.Commands.ZReport
{
    internal class ZReportDocumentTemplateBuilder : ShiftReportTemplateBuilder
    {
        public ZReportDocumentTemplateBuilder(TemplateBuilderData builderData) : base(builderData)
        {
        }

        private bool IsZ => Report.Type == ReportTypeEnum.Z;

        protected override void BuildTemplate()
        {
            var title = IsZ ? NameResource.ZReport.ToUpper() : NameResource.XReport.ToUpper();
            PrintHeader(title);
            if (!ConfigurationHelper.IsCompactZReport(BuilderData.Configuration))
            {
                PrintSections();
                PrintPayments();
                PrintTaxes();
            }

            PrintTotals();
            if (Report.OfflineMode)
            {
                PrintOffline();
            }
            else
            {
                PrintOffline(BuilderData.Configuration.Device.Requisites.OfdName);
            }
        }

        private void PrintPayments()
        {
            new PaymentsTemplateBuilder(BuilderData).FillModel(Report).FillModel(BuilderData).FillModel(false).Build();
        }

        private void PrintSections()
        {
            AddSeparator('-', null);
            Add(builder => builder.PrintSimple(CommonResource.ReportSections.ToUpper()));
            AddSeparator('-', null);
            new SectionsTemplateBuilder(BuilderData).WithTitle(false).FillModel(Report).FillModel(BuilderData).FillModel(false).Build();
        }

        private void PrintTaxes()
        {
            AddSeparator('-', null);
            Add(builder => builder.PrintSimple(CommonResource.ReportTaxes.ToUpper()));
            AddSeparator('-', null);
            new TaxesTemplateBuilder(BuilderData).WithTitle(false).FillModel(Report).FillModel(BuilderData).FillModel(false).Build();
        }

        private void PrintTotals()
        {
            AddSeparator('-', null);
            Add(PrintCancellation);
            AddSeparator('-', null);
            Add(builder => builder.PrintLeft(CommonResource.NonZeroedSumsAtBeginningShift.ToUpper()));
            PrintSums(Report.StartNonNullable);
            PrintOperations();
            PrintMoneyPlacements(Report.MoneyPlacementOperations);
            Add(PrintCashInCashbox);
            Add(PrintRevenue);
            Add(builder => builder.PrintLeft(CommonResource.NonZeroedSumsAtEndingShift.ToUpper()));
            PrintSums(Report.EndNonNullable);
        }

        private void PrintOperations()
        {
            foreach (var operationType in EnumHelper.GetValues<OperationTypeEnum>(new OperationTypeComparer()))
            {
                var placements = GetOperationData(operationType, Report);
                Add(builder => builder.PrintLeft(string.Format(CommonResource.ChecksOperationsPluralMessage, GetDisplayNamePlural(operationType)).ToUpper()));
                AddLine(builder => builder.PrintLeft(placements.Count.ToString())
                    .PrintRight((placements.Taken - placements.Change).ToString(NumericFormat, CultureInfo.InvariantCulture)));
                foreach (var payment in EnumHelper.GetValues<PaymentTypeEnum>())
                {
                    var sum = placements.PaymentsByTypesApiModel.Where(item => item.Type == payment).Select(item => (decimal?)item.Sum).SingleOrDefault().GetValueOrDefault();
                    if (sum > 0m)
                    {
                        Add(builder => builder.PrintLeft(EnumExtensions.GetDisplayName(payment)).PrintRight(sum.ToString(NumericFormat, CultureInfo.InvariantCulture)));
                    }
                }
            }
        }

        private CheckTemplateData GetOperationData(OperationTypeEnum operationType, ReportTemplateData report) => operationType switch
        {
            OperationTypeEnum.Sell => report.Sell,
            OperationTypeEnum.Buy => report.Buy,
            OperationTypeEnum.ReturnBuy => report.ReturnBuy,
            OperationTypeEnum.ReturnSell => report.ReturnSell,
            _ => throw new ArgumentOutOfRangeException(nameof(operationType), operationType, null)
        };

        private void PrintMoneyPlacements(Dictionary<MoneyPlacementTypeEnum, MoneyPlacementTemplateData> placements)
        {
            foreach (var placement in placements)
            {
                var value = placement.Value;
                Add(builder => builder.PrintLeft(GetDisplayName(placement.Key).ToUpper()));
                Add(builder => builder.PrintLeft(value.Count.ToString())
                    .PrintRight(value.Amount.ToString(NumericFormat, CultureInfo.InvariantCulture)));
            }
        }

        private void PrintCancellation(LineBuilder builder)
        {
            builder.PrintSimple(IsZ ? CommonResource.ReportCancellation.ToUpper() : CommonResource.ReportNonCancellation.ToUpper());
        }

        private void PrintCashInCashbox(LineBuilder builder)
        {
            builder.PrintLeft(CommonResource.CashInCashbox.ToUpper()).PrintRight(Report.SumInCashbox.ToString(NumericFormat, CultureInfo.InvariantCulture));
        }

        private void PrintRevenue(LineBuilder builder)
        {
            builder.PrintLeft(CommonResource.SumTotal.ToUpper()).PrintRight(Report.Revenue.ToString(NumericFormat, CultureInfo.InvariantCulture));
        }
    }
}
