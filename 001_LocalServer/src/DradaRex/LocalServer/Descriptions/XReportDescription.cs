/*
 * Answers X-report requests for one cashbox, which is identified by its unique number and by the
 * cashier's current token. ValidateAsync builds only the cashbox and cashier header.
 * CreateOfflineResponseAsync builds a full report from the stored cashbox state and its
 * per-operation summaries. SaveToOfflineStoreAsync queues the request as JSON with the report time
 * that was used. UpdateLocalStorageAsync writes a report's numbers and cashbox details back into
 * the local Cashboxes and CashboxStates rows.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System.Linq;
using System.Threading.Tasks;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.DAL.Entities;
using DradaRex.LocalServer.Descriptions.Base;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;
using R = DradaRex.Resources.Localization.Strings;

namespace DradaRex.LocalServer.Descriptions
{
    class XReportDescription : BaseReportDescription<XReportRequest>
    {
        public XReportDescription(MainDbContext db)
            : base(db)
        {
        }

        /// <summary>
        /// Route for this report kind.
        /// </summary>
        public override string Url => "api/x-report";

        /// <summary>
        /// Both lookups use SingleAsync, so an unknown cashbox number or token throws instead of
        /// returning an empty report.
        /// </summary>
        public override async Task<ApiResult<ZXReportResponse>> ValidateAsync(XReportRequest request)
        {
            var cashbox = await Db.Cashboxes.SingleAsync(x => x.UniqueNumber == request.CashboxUniqueNumber);

            var report = new ZXReportResponse
            {
                CashboxIN = cashbox.IdentityNumber,
                CashboxRN = cashbox.RegistrationNumber,
                CashboxSN = cashbox.UniqueNumber,
                CashierCode = await Db.Users.Where(x => x.CurrentToken == request.Token).Select(x => x.Code).SingleAsync()
            };

            return new ApiResult<ZXReportResponse>(report);
        }

        /// <summary>
        /// All totals come from local rows only; the report is flagged offline both for the cashbox
        /// and for the report itself.
        /// </summary>
        public override async Task<ApiResult<ZXReportResponse>> CreateOfflineResponseAsync(XReportRequest request)
        {
            StateCanBeUpdated = false;
            var cashbox = await Db.Cashboxes.SingleAsync(x => x.UniqueNumber == request.CashboxUniqueNumber);
            // Exactly one state row must exist per cashbox; none or several makes SingleAsync
            // throw.
            var cashboxState = await Db.CashboxStates.SingleAsync(x => x.Cashbox.Id == cashbox.Id);

            // Keyed by operation type; the indexing below needs rows for Sell, Buy, ReturnSell and
            // ReturnBuy, and a missing one throws KeyNotFoundException.
            var operations = await Db.OperationSummaries
                .Where(x => x.State.Id == cashboxState.Id)
                .Include(x => x.PaymentsSummary).ToDictionaryAsync(x => x.Type, x => x);

            // Read once so that ReportOn and StartOfflineMode share the same fallback instant.
            var now = System.DateTime.Now;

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
                CloseOn = cashboxState.ShiftClosedOn,
                ControlSum = System.Math.Abs(request.ExternalCheckNumber.GetHashCode()),
                DocumentCount = cashboxState.ShiftClosedOn != null ? cashboxState.DocumentsCount : cashboxState.DocumentsCount + 1,
                ReportOn = request.OfflineDate ?? now,
                StartOfflineMode = cashboxState.OfflineModeStart ?? now,
                StartOn = cashboxState.ShiftOpened!.Value,
                ExternalReportId = request.ExternalCheckNumber,

                TaxPayerName = cashbox.OrganizationFullName,
                TaxPayerIN = cashbox.OrganizationXin,
                TaxPayerVAT = cashbox.OrganizationIsVatPayer,
                TaxPayerVATNumber = cashbox.OrganizationVatNumber,
                TaxPayerVATSeria = cashbox.OrganizationVatSeria,

                ReportNumber = cashboxState.ShiftClosedOn != null ? cashboxState.DocumentsCount : cashboxState.DocumentsCount + 1,
                Ofd = new OfdInformation(cashbox.OfdName, cashbox.OfdHost, cashbox.OfdCode),
                EndNonNullable = new NonNullableApiModel {
                    Sell = cashboxState.NNStartSell + operations[OperationTypeEnum.Sell].Sum,
                    Buy = cashboxState.NNStartBuy + operations[OperationTypeEnum.Buy].Sum,
                    ReturnBuy = cashboxState.NNStartReturnBuy + operations[OperationTypeEnum.ReturnBuy].Sum,
                    ReturnSell = cashboxState.NNStartReturnSell + operations[OperationTypeEnum.ReturnSell].Sum
                }
            };

            // After the shift is closed, nothing more is added to the totals, so start equals end
            // and the four summaries have no payments.
            if (cashboxState.ShiftClosedOn != null)
            {
                report.StartNonNullable = report.EndNonNullable;
                // One object instance is shared by all four properties, so changing one changes
                // them all.
                report.Sell = report.Buy = report.ReturnSell = report.ReturnBuy = new OperationTypeSummaryApiModel
                {
                    PaymentsByTypesApiModel = new PaymentsByTypeApiModel[0]
                };
            }
            else
            {
                // Cash movements and per-type summaries are reported only while the shift is open.
                report.TakeMoneySum = cashboxState.CashWithdrawals;
                report.PutMoneySum = cashboxState.CashDeposits;
                report.ReturnSell = GenerateOperationSummary(operations[OperationTypeEnum.ReturnSell]);
                report.ReturnBuy = GenerateOperationSummary(operations[OperationTypeEnum.ReturnBuy]);
                report.Buy = GenerateOperationSummary(operations[OperationTypeEnum.Buy]);
                report.Sell = GenerateOperationSummary(operations[OperationTypeEnum.Sell]);
                report.StartNonNullable = new NonNullableApiModel
                {
                    Sell = cashboxState.NNStartSell,
                    Buy = cashboxState.NNStartBuy,
                    ReturnBuy = cashboxState.NNStartReturnBuy,
                    ReturnSell = cashboxState.NNStartReturnSell
                };
            }

            return new ApiResult<ZXReportResponse>(report);
        }

        /// <summary>
        /// The stored time comes from the response, so a replay carries the same ReportOn as the
        /// offline report.
        /// </summary>
        public override async Task SaveToOfflineStoreAsync(XReportRequest request, ApiResult<ZXReportResponse> response)
        {
            var offlineRequest = new OfflineXzReportRequest
            {
                CashboxUniqueNumber = request.CashboxUniqueNumber,
                ExternalCheckNumber = request.ExternalCheckNumber,
                Token = request.Token,
                OfflineDate = response.Data.ReportOn,
                AsImage = false,
                ReportType = Constants.Enums.ReportTypeEnum.Text
            };
            // The OfflineRequest row links the JSON to the cashbox and the external id and is
            // committed in this call.
            var requestContent = JsonConvert.SerializeObject(offlineRequest);
            await Db.OfflineRequests.AddAsync(new OfflineRequest
            {
                Cashbox = Db.Cashboxes.Single(x => x.UniqueNumber == request.CashboxUniqueNumber),
                ExternalId = request.ExternalCheckNumber,
                Type = RequestType.XReport,
                Content = requestContent
            });
            await Db.SaveChangesAsync();
        }

        public override async Task UpdateLocalStorageAsync(XReportRequest request, ApiResult<ZXReportResponse> response)
        {
            var cashbox = await Db.Cashboxes.SingleAsync(x => x.UniqueNumber == request.CashboxUniqueNumber);
            var cashboxState = await Db.CashboxStates.SingleAsync(x => x.Cashbox.Id == cashbox.Id);

            // Storing the report number back moves the counter on: an open-shift report numbered 8
            // leaves DocumentsCount at 8, so the next one gets 9.
            cashboxState.DocumentsCount = (int)response.Data.ReportNumber;
            // Keeps the offline start time, so later offline reports reuse it instead of the
            // current time.
            cashboxState.OfflineModeStart = response.Data.StartOfflineMode;

            // OFD details are overwritten only when the response carries them; the other cashbox
            // fields are always overwritten.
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
            await Db.SaveChangesAsync();

            // Runs after the state and cashbox changes are saved.
            await SaveLastOperationAsync(request, response, cashbox, RequestType.XReport, request.ExternalCheckNumber);
        }
    }
}
