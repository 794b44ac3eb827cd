/*
 * Response models for local (offline) handling. XReportResultResponse builds an X/Z report from
 * the shift info computed from the register. It converts every decimal amount to double and fills
 * defaults where the shift has no data. CommonResultResponse wraps either a data value or an error
 * code with its text, and passes both straight to ApiResponse.
 */
using System;
using System.Linq;
using DradaRex.PrintModule.DAL.Models.Check;
using DradaRex.ServiceContracts.App.AcceptOfflineOrders;
using DradaRex.ServiceContracts.Response;
using DradaRex.Utils;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts.Cashbox;
using DradaRex.ServiceContracts.Cashbox.Tickets;

namespace DradaRex.PrintModule.Core.Model.Responses
{
    /// <summary>Ответ на вход: токен</summary>
    internal class AuthorizationResponse : LoginResponse
    {
        public AuthorizationResponse(string token)
        {
            Token = token;
        }
    }

    /// <summary>Ответ на чек, сохранённый без связи</summary>
    internal class PayTicketResponse : TicketResponse
    {
    }

    internal class MoneyPlacementResponse
    {
        public decimal Sum { get; set; }

        public DateTime DateTime { get; set; }
    }

    /// <summary>X- или Z-отчёт, сделанный без связи</summary>
    internal class XReportResultResponse : ReportResponse
    {
        /// <summary>
        /// The parameterless constructor leaves every report field at its default value.
        /// </summary>
        public XReportResultResponse()
        {
        }

        /// <summary>Отчёт по сведениям о смене, посчитанным по регистрам ФР</summary>
        public XReportResultResponse(GetCurrentShiftInfo_Ok_Value shift)
        {
            Type = shift.Type;
            ShiftNumber = shift.ShiftNumber;
            ReportNumber = shift.ReportNumber;
            StartOn = shift.StartOn;
            CloseOn = shift.CloseOn;
            ReportOn = shift.ReportOn;
            OfflineMode = shift.OfflineMode;
            CashboxOfflineMode = shift.CashboxOfflineMode;
            StartOfflineMode = shift.StartOfflineMode;
            SumInCashbox = (double)shift.SumInCashbox;
            // Placed returns 0 when the shift has no record for that kind of placement. A shift
            // with no withdrawals therefore gets TakeMoneySum 0 rather than failing.
            PutMoneySum = (double)Placed(shift, MoneyPlacementTypeEnum.Deposit);
            TakeMoneySum = (double)Placed(shift, MoneyPlacementTypeEnum.Withdrawal);
            StartNonNullable = Sums(shift.StartNonNullable);
            EndNonNullable = Sums(shift.EndNonNullable);
            Sell = Summary(shift.Sell, shift, OperationTypeEnum.Sell);
            Buy = Summary(shift.Buy, shift, OperationTypeEnum.Buy);
            ReturnSell = Summary(shift.ReturnSell, shift, OperationTypeEnum.ReturnSell);
            ReturnBuy = Summary(shift.ReturnBuy, shift, OperationTypeEnum.ReturnBuy);
        }

        private static decimal Placed(GetCurrentShiftInfo_Ok_Value shift, MoneyPlacementTypeEnum type)
        {
            GetCurrentShiftInfo_Ok_Value_MoneyPlacementOperation operation;
            // Uses TryGetValue, so a missing key yields 0 instead of throwing.
            return shift.MoneyPlacementOperations.TryGetValue(type, out operation) ? operation.Amount : 0;
        }

        private static NonNullableApiModel Sums(GetCurrentShiftInfo_Ok_Value_Current sums)
        {
            return new NonNullableApiModel { Sell = (double)sums.Sell, Buy = (double)sums.Buy, ReturnSell = (double)sums.ReturnSell, ReturnBuy = (double)sums.ReturnBuy };
        }

        private static OperationTypeSummaryApiModel Summary(GetCurrentShiftInfo_Ok_Value_Section_Item item, GetCurrentShiftInfo_Ok_Value shift, OperationTypeEnum operation)
        {
            // Adds up the amounts of this operation type across every modifier of the given type.
            // For example, two discount modifiers of 50 and 30 on sales give a Discount of 80.
            Func<ModifierTypeEnum, decimal> modifiers = type => shift.Modificators.Where(x => x.Type == type)
                .Sum(x => x.Operations.GetValueOrDefault(operation, default(SectionReportDAL)).Amount);
            // Cash payments are reported without the change given back. For example, cash taken
            // 5000 with change 300 gives a Cash sum of 4700. The subtraction is applied to every
            // entry whose type is Cash, while other payment types are copied as they are.
            return new OperationTypeSummaryApiModel {
                Count = item.Count, Taken = (double)item.Taken, Change = (double)item.Change,
                Discount = (double)modifiers(ModifierTypeEnum.Discount), Markup = (double)modifiers(ModifierTypeEnum.Markup),
                VAT = (double)shift.Taxes.Where(x => x.OperationType == operation).Sum(x => x.Amount),
                PaymentsByTypesApiModel = item.PaymentsByTypesApiModel.Select(x => new PaymentsByTypeApiModel { Type = x.Type, Sum = (double)(x.Type == PaymentTypeEnum.Cash ? x.Sum - item.Change : x.Sum) }).ToArray()
            };
        }
    }

    internal class BalanceResponse
    {
    }

    /// <summary>Ответ локальной логики: данные или ошибка</summary>
    internal class CommonResultResponse<T> : ApiResponse<T>
    {
        public CommonResultResponse(T data) : base(data)
        {
        }

        public CommonResultResponse(ApiErrorCode code, string text) : base(code, text)
        {
        }
    }
}
