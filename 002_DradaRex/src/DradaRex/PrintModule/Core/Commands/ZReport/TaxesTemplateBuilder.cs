/*
 * Prints an optional upper-case header, then one line per operation type, in the order set by
 * OperationTypeComparer. Each line shows the plural operation name with the VAT label and that
 * operation's VAT with two decimals.
 */
using System.Globalization;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Comparers;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core.Commands.ZReport
{
    /// <summary>НДС смены по видам операций; с заголовком — отчёт по налогам</summary>
    internal class TaxesTemplateBuilder : ShiftReportTemplateBuilder
    {
        private bool _title = true;

        public TaxesTemplateBuilder(TemplateBuilderData builderData) : base(builderData)
        {
        }

        public TaxesTemplateBuilder WithTitle(bool title)
        {
            _title = title;
            return this;
        }

        protected override void BuildTemplate()
        {
            if (_title)
            {
                PrintHeader(CommonResource.ReportTaxes.ToUpper());
            }

            foreach (var operationType in EnumHelper.GetValues<OperationTypeEnum>(new OperationTypeComparer()))
            {
                // Picks the summary that matches the type; any value other than Sell, Buy or
                // ReturnSell falls back to ReturnBuy.
                var operation = operationType == OperationTypeEnum.Sell ? Report.Sell : operationType == OperationTypeEnum.Buy ? Report.Buy
                    : operationType == OperationTypeEnum.ReturnSell ? Report.ReturnSell : Report.ReturnBuy;
                // The line is printed even when the VAT is zero, unlike the payments builder,
                // which skips zero sums.
                Add(builder => builder.PrintLeft(GetDisplayNamePlural(operationType).ToUpper() + " " + CommonResource.VAT)
                    .PrintRight(operation.VAT.ToString(NumericFormat, CultureInfo.InvariantCulture)));
            }
        }
    }
}
