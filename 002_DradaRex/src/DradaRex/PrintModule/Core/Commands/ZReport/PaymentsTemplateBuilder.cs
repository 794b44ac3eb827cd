/*
 * Prints one line per payment type, with the upper-cased display name on the left and the net
 * amount on the right. Payment types whose net amount is zero are left out.
 */
using System.Globalization;
using System.Linq;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.PrintModule.Core.Commands.ZReport
{
    /// <summary>Оплаты смены по видам: приход (продажи, возвраты покупок) за вычетом расхода</summary>
    internal class PaymentsTemplateBuilder : ShiftReportTemplateBuilder
    {
        public PaymentsTemplateBuilder(TemplateBuilderData builderData) : base(builderData)
        {
        }

        protected override void BuildTemplate()
        {
            foreach (var payment in EnumHelper.GetValues<PaymentTypeEnum>())
            {
                // Incoming money (Sell and ReturnBuy) minus outgoing money (Buy and ReturnSell).
                // For example, cash Sell 1000 with cash ReturnSell 100 and no purchases prints
                // "900.00".
                var sum = Sum(Report.Sell, payment) + Sum(Report.ReturnBuy, payment) - Sum(Report.Buy, payment) - Sum(Report.ReturnSell, payment);
                // Only exactly zero is skipped; a negative net is still printed.
                if (sum != 0m)
                {
                    Add(builder => builder.PrintLeft(EnumExtensions.GetDisplayName(payment).ToUpper()).PrintRight(sum.ToString(NumericFormat, CultureInfo.InvariantCulture)));
                }
            }
        }

        private static decimal Sum(OperationTypeSummaryApiModel operation, PaymentTypeEnum payment)
        {
            // Adds the Sum of every entry of the given type; if there are no entries, the result
            // is 0.
            return (decimal)operation.PaymentsByTypesApiModel.Where(item => item.Type == payment).Sum(item => item.Sum);
        }
    }
}
