/*
 * Closes a shift with a Z-report, through the cloud or locally. ValidateAsync refuses when no
 * shift is open. MustBeRegisterOffline returns the instance flag
 * AutoCloseRequestAfterSpecifiedTime. CreateOfflineResponseAsync builds the full report from the
 * stored state and per-type totals, and clears StateCanBeUpdated. SaveToOfflineStoreAsync records
 * the request in OfflineRequests. UpdateLocalStorageAsync writes the response's offline start, OFD
 * and taxpayer data, copies shift figures unless the flag was cleared, always sets the close date,
 * and logs the operation in LastOperations.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.DAL.Entities;
using DradaRex.LocalServer.Descriptions.Base;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.LocalServer.Descriptions
{
    /// <summary>
    /// Z-отчёт: закрытие смены в облаке или, без связи, локально с постановкой в автономную очередь
    /// </summary>
    class ZReportDescription : BaseReportDescription<ZReportRequest>
    {
        public ZReportDescription(MainDbContext db)
            : base(db)
        {
        }

        /// <summary>
        /// Автоматическое закрытие смены запрошено позже назначенного времени: отчёт регистрируется
        /// локально датой, на которую он был назначен
        /// </summary>
        public bool AutoCloseRequestAfterSpecifiedTime { get; set; }

        public override string Url => "api/z-report";

        /// <summary>
        /// The request is not inspected; the answer depends only on the flag set on this instance.
        /// </summary>
        public override Task<bool> MustBeRegisterOffline(ZReportRequest request) => Task.FromResult(AutoCloseRequestAfterSpecifiedTime);

        public override async Task<ApiResult<ZXReportResponse>> ValidateAsync(ZReportRequest request)
        {
            var cashbox = await Db.Cashboxes.SingleAsync(x => x.UniqueNumber == request.CashboxUniqueNumber);
            var cashboxState = await Db.CashboxStates.SingleAsync(x => x.Cashbox.Id == cashbox.Id);
            // Whether the shift was never opened or already has a close date, the same
            // ShiftAlreadyClosed error is returned.
            if (cashboxState.ShiftOpened == null || cashboxState.ShiftClosedOn != null)
            {
                return new ApiResult<ZXReportResponse>(ApiErrorCode.ShiftAlreadyClosed, "Смена уже закрыта");
            }

            // A successful validation carries only the cashbox numbers. All other report fields
            // keep their defaults.
            return new ApiResult<ZXReportResponse>(new ZXReportResponse
            {
                CashboxIN = cashbox.IdentityNumber,
                CashboxRN = cashbox.RegistrationNumber,
                CashboxSN = cashbox.UniqueNumber
            });
        }

        public override async Task<ApiResult<ZXReportResponse>> CreateOfflineResponseAsync(ZReportRequest request)
        {
            // Cleared first so that UpdateStateFromResponse does not copy these locally built
            // figures back into the state.
            StateCanBeUpdated = false;
            var cashbox = await Db.Cashboxes.SingleAsync(x => x.UniqueNumber == request.CashboxUniqueNumber);
            var cashboxState = await Db.CashboxStates.SingleAsync(x => x.Cashbox.Id == cashbox.Id);

            // Summaries are keyed by operation type. ToDictionaryAsync throws on a duplicate type,
            // and the indexing below throws KeyNotFoundException if Sell, Buy, ReturnSell or
            // ReturnBuy has no row.
            var operations = await Db.OperationSummaries
                .Where(x => x.State.Id == cashboxState.Id)
                .Include(x => x.PaymentsSummary).ToDictionaryAsync(x => x.Type, x => x);

            var now = DateTime.Now;
            // The request's offline date is filled by PrepareRequestBeforeSend when missing. It
            // serves as both the close time and the report time.
            var closeOn = request.OfflineDate ?? now;

            // CashierCode comes from SingleAsync on CurrentToken, which throws unless exactly one
            // user holds the request token. StartOn dereferences ShiftOpened, which throws if it
            // is null. ControlSum is the absolute hash code of the external number. End totals are
            // start totals plus the shift sum of each type: for example, 5000 at the start plus
            // 1200 of sales gives 6200 for Sell.
            var report = new ZXReportResponse
            {
                CashboxIN = cashbox.IdentityNumber,
                CashboxRN = cashbox.RegistrationNumber,
                CashboxSN = cashbox.UniqueNumber,
                CashboxOfflineMode = true,
                OfflineMode = true,
                ShiftNumber = cashboxState.ShiftNumber,
                SumInCashbox = cashboxState.SumInCashbox,
                CashierCode = await Db.Users.Where(x => x.CurrentToken == request.Token).Select(x => x.Code).SingleAsync(),
                StartOn = cashboxState.ShiftOpened!.Value,
                CloseOn = closeOn,
                ReportOn = closeOn,
                ControlSum = Math.Abs(request.ExternalCheckNumber.GetHashCode()),
                DocumentCount = cashboxState.DocumentsCount,
                ReportNumber = cashboxState.ShiftNumber,
                StartOfflineMode = cashboxState.OfflineModeStart ?? now,
                ExternalReportId = request.ExternalCheckNumber,

                TaxPayerName = cashbox.OrganizationFullName,
                TaxPayerIN = cashbox.OrganizationXin,
                TaxPayerVAT = cashbox.OrganizationIsVatPayer,
                TaxPayerVATNumber = cashbox.OrganizationVatNumber,
                TaxPayerVATSeria = cashbox.OrganizationVatSeria,

                Ofd = new OfdInformation(cashbox.OfdName, cashbox.OfdHost, cashbox.OfdCode),
                TakeMoneySum = cashboxState.CashWithdrawals,
                PutMoneySum = cashboxState.CashDeposits,
                Sell = GenerateOperationSummary(operations[OperationTypeEnum.Sell]),
                Buy = GenerateOperationSummary(operations[OperationTypeEnum.Buy]),
                ReturnSell = GenerateOperationSummary(operations[OperationTypeEnum.ReturnSell]),
                ReturnBuy = GenerateOperationSummary(operations[OperationTypeEnum.ReturnBuy]),
                StartNonNullable = new NonNullableApiModel
                {
                    Sell = cashboxState.NNStartSell,
                    Buy = cashboxState.NNStartBuy,
                    ReturnSell = cashboxState.NNStartReturnSell,
                    ReturnBuy = cashboxState.NNStartReturnBuy
                },
                EndNonNullable = new NonNullableApiModel
                {
                    Sell = cashboxState.NNStartSell + operations[OperationTypeEnum.Sell].Sum,
                    Buy = cashboxState.NNStartBuy + operations[OperationTypeEnum.Buy].Sum,
                    ReturnSell = cashboxState.NNStartReturnSell + operations[OperationTypeEnum.ReturnSell].Sum,
                    ReturnBuy = cashboxState.NNStartReturnBuy + operations[OperationTypeEnum.ReturnBuy].Sum
                }
            };

            return new ApiResult<ZXReportResponse>(report);
        }

        public override async Task SaveToOfflineStoreAsync(ZReportRequest request, ApiResult<ZXReportResponse> response)
        {
            // The stored copy takes its OfflineDate from the report's ReportOn, so a later
            // submission carries the same time as the locally issued report. It always asks for a
            // text report, not an image.
            var offlineRequest = new OfflineXzReportRequest
            {
                CashboxUniqueNumber = request.CashboxUniqueNumber,
                ExternalCheckNumber = request.ExternalCheckNumber,
                Token = request.Token,
                OfflineDate = response.Data.ReportOn,
                AsImage = false,
                ReportType = Constants.Enums.ReportTypeEnum.Text
            };
            // The synchronous Single throws if the cashbox number is unknown. ExternalId repeats
            // the external number so the record can be matched to the request.
            await Db.OfflineRequests.AddAsync(new OfflineRequest
            {
                Cashbox = Db.Cashboxes.Single(x => x.UniqueNumber == request.CashboxUniqueNumber),
                ExternalId = request.ExternalCheckNumber,
                Type = RequestType.ZReport,
                Content = JsonConvert.SerializeObject(offlineRequest)
            });
            await Db.SaveChangesAsync();
        }

        /// <summary>
        /// Закрывает смену в локальной базе; следующий документ откроет новую смену (ShiftService)
        /// </summary>
        public override async Task UpdateLocalStorageAsync(ZReportRequest request, ApiResult<ZXReportResponse> response)
        {
            var cashbox = await Db.Cashboxes.SingleAsync(x => x.UniqueNumber == request.CashboxUniqueNumber);
            var cashboxState = await Db.CashboxStates.SingleAsync(x => x.Cashbox.Id == cashbox.Id);

            // The response's offline start is taken whichever path produced it. An offline
            // response holds the stored start or the time it was built.
            cashboxState.OfflineModeStart = response.Data.StartOfflineMode;

            // OFD data is replaced only when the response includes it. Identity number and VAT
            // details are overwritten unconditionally.
            if (response.Data.Ofd != null)
            {
                cashbox.OfdName = response.Data.Ofd.Name;
                cashbox.OfdHost = response.Data.Ofd.Host;
                cashbox.OfdCode = response.Data.Ofd.Code;
            }

            cashbox.IdentityNumber = response.Data.CashboxIN;
            cashbox.OrganizationIsVatPayer = response.Data.TaxPayerVAT;
            cashbox.OrganizationVatNumber = response.Data.TaxPayerVATNumber;
            cashbox.OrganizationVatSeria = response.Data.TaxPayerVATSeria;

            UpdateStateFromResponse(cashboxState, response.Data);
            // This runs after UpdateStateFromResponse, so the shift is marked closed even when the
            // copy was skipped. ReportOn is used when CloseOn is null.
            cashboxState.ShiftClosedOn = response.Data.CloseOn ?? response.Data.ReportOn;
            await Db.SaveChangesAsync();

            // The state was saved just above. This call saves the logged operation with a second
            // SaveChangesAsync.
            await SaveLastOperationAsync(request, response, cashbox, RequestType.ZReport, request.ExternalCheckNumber);
        }
    }
}
