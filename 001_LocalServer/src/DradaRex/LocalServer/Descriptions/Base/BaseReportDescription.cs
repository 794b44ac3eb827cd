/*
 * Shared steps for X- and Z-report descriptions. They read the cashbox number from the request,
 * fill missing request fields before sending, turn stored shift totals into API summary models,
 * and copy a report's shift data into the local state. StateCanBeUpdated links the last two: a
 * derived description clears it when it builds a report locally, and UpdateStateFromResponse then
 * leaves the state as it is. The flag lives on the instance, so once cleared it stays cleared for
 * later calls on the same object.
 */
using System;
using System.Linq;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.DAL.Entities;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.LocalServer.Descriptions.Base
{
    /// <summary>
    /// Основа описаний X- и Z-отчёта
    /// </summary>
    public abstract class BaseReportDescription<TRequest> : AuthorizedInteractionDescription<TRequest, ApiResult<ZXReportResponse>>
        where TRequest : ReportRequest
    {
        protected BaseReportDescription(MainDbContext db)
            : base(db)
        {
        }

        /// <summary>
        /// Состояние смены можно брать из ответа (ответ пришёл из облака, а не составлен локально)
        /// </summary>
        public bool StateCanBeUpdated { get; set; } = true;

        public override string GetCashboxUniqueNumber(TRequest request) => request.CashboxUniqueNumber;

        public override void PrepareRequestBeforeSend(TRequest request)
        {
            // Values already in the request are kept. Missing ones get a new GUID and the current
            // local time, which later serve as the report's external id and its offline close
            // date.
            request.ExternalCheckNumber ??= Guid.NewGuid().ToString();
            request.OfflineDate ??= DateTime.Now;
        }

        /// <summary>
        /// PaymentsSummary must already be loaded, as the Include in the offline Z-report does.
        /// Payment types with a zero sum are left out, so a shift without payments yields an empty
        /// array.
        /// </summary>
        protected OperationTypeSummaryApiModel GenerateOperationSummary(OperationSummary summary)
        {
            return new OperationTypeSummaryApiModel
            {
                Count = summary.Count,
                VAT = summary.Tax,
                Change = summary.Change,
                Taken = summary.Taken,
                Discount = summary.Discounts,
                Markup = summary.Markups,
                PaymentsByTypesApiModel = summary.PaymentsSummary
                    .Where(x => x.Sum != 0)
                    .Select(x => new PaymentsByTypeApiModel { Type = x.Type, Sum = x.Sum })
                    .ToArray()
            };
        }

        /// <summary>
        /// Переносит в локальное состояние смены данные отчёта из облака
        /// </summary>
        protected void UpdateStateFromResponse(CashboxState state, ZXReportResponse report)
        {
            // A locally built report holds the local figures already, so copying them back is
            // skipped.
            if (!StateCanBeUpdated)
                return;

            state.ShiftNumber = report.ShiftNumber;
            state.SumInCashbox = report.SumInCashbox;
            state.CashDeposits = report.PutMoneySum;
            state.CashWithdrawals = report.TakeMoneySum;
            // A default StartOn leaves the stored opening time unchanged.
            if (report.StartOn != default)
                state.ShiftOpened = report.StartOn;
            // CloseOn is copied even when null, which clears ShiftClosedOn. ZReportDescription
            // sets the close date again right after this call.
            state.ShiftClosedOn = report.CloseOn;
            // Start totals are kept when the report carries none.
            if (report.StartNonNullable != null)
            {
                state.NNStartSell = report.StartNonNullable.Sell;
                state.NNStartBuy = report.StartNonNullable.Buy;
                state.NNStartReturnSell = report.StartNonNullable.ReturnSell;
                state.NNStartReturnBuy = report.StartNonNullable.ReturnBuy;
            }
        }
    }
}
