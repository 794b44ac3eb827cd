/*
 * Handles a cash deposit or withdrawal for a cashbox against the local database, as a description
 * class built on an authorized interaction base. PrepareRequestBeforeSend fills in the check
 * number and offline date. ValidateAsync refuses requests that break the shift, offline or
 * cash-balance rules, and reports operations already stored offline. SaveToOfflineStoreAsync
 * writes the request as a serialized OfflineRequest row, and UpdateLocalStorageAsync applies a
 * response to the cashbox, its shift and its totals. Every method finds the cashbox by
 * CashboxUniqueNumber through the shared Db context.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.DAL.Entities;
using DradaRex.LocalServer.Extensions;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Response;
using DradaRex.Constants;
using DradaRex.Resources;
using DradaRex.ServiceContracts.Request;

namespace DradaRex.LocalServer.Descriptions
{
    partial class MoneyOperationDescription : AuthorizedInteractionDescription<MoneyOperationRequest, ApiResult<MoneyOperationResponse>>
    {
        public MoneyOperationDescription(MainDbContext context)
            : base(context)
        {
        }

        public override void PrepareRequestBeforeSend(MoneyOperationRequest request)
        {
            // A new GUID string is used only when the caller gave no number. It becomes the
            // ExternalId of the stored offline row, so a retried request that keeps the same
            // number is caught as a duplicate in ValidateAsync.
            request.ExternalCheckNumber =
                string.IsNullOrEmpty(request.ExternalCheckNumber)
                    ? Guid.NewGuid().ToString()
                    : request.ExternalCheckNumber;
            // A caller-supplied offline date is kept; otherwise local time is used, not UTC.
            request.OfflineDate = request.OfflineDate ?? DateTime.Now;
        }

        public override string Url => "";

        public override string GetCashboxUniqueNumber(MoneyOperationRequest request) =>
            request.CashboxUniqueNumber;

        public override async Task<ApiResult<MoneyOperationResponse>> ValidateAsync(MoneyOperationRequest request)
        {
            // Only negative values fail here, so a zero sum passes this check.
            if (request.Sum < 0)
            {
                return new ApiResult<MoneyOperationResponse>(ApiErrorCode.ValidationError, CommonResource.TheAmountMustBeGreaterThanZero);
            }

            var now = DateTime.Now;

            // SingleAsync throws unless exactly one state row matches the cashbox number.
            var cashboxState = await Db.CashboxStates
                .SingleAsync(x => x.Cashbox.UniqueNumber == request.CashboxUniqueNumber);

            // The limit applies only to an open shift, one that has an open time and no close
            // time. For example, a shift opened 25 hours ago is refused. Because the comparison is
            // strict, exactly 24 hours still passes.
            if (cashboxState.ShiftClosedOn == null && 
                cashboxState.ShiftOpened != null &&
                now - cashboxState.ShiftOpened.Value > TimeSpan.FromDays(1))
            {
                return new ApiResult<MoneyOperationResponse>(
                    ApiErrorCode.ShiftPeriodExceed24HoursYouMustCloseShift,
                    CommonResource.DurationOfShiftMoreThan24HoursCloseShift);
            }
            if (OfflinePeriodMoreThanThreshold(cashboxState.OfflineModeStart))
            {
                return new ApiResult<MoneyOperationResponse>(ApiErrorCode.OfflineMode72H, CommonResource.OfflineModeDurationMore72Hours);
            }

            // Выемка
            if (request.OperationType == MoneyPlacementTypeEnum.Withdrawal)
            {
                // Сумма выемки больше БД
                var sumInCashboxState = await Db.CashboxStates
                    .Where(x => x.Cashbox.UniqueNumber == request.CashboxUniqueNumber)
                    .Select(x => x.SumInCashbox)
                    .SingleAsync();
                // Sum is cast to double to match the stored balance. Withdrawing the full balance
                // is allowed: with a balance of 100, a sum of 100 passes and 100.01 fails.
                if (sumInCashboxState < (double)request.Sum)
                {
                    return new ApiResult<MoneyOperationResponse>(
                        ApiErrorCode.NotEnoughCashInCashbox,
                        string.Format(ValidationResource.NotEnoughCashInCashbox, sumInCashboxState));
                }
            }

            if (!string.IsNullOrEmpty(request.ExternalCheckNumber))
            {
                var cashbox = await Db.Cashboxes
                    .SingleAsync(x => x.UniqueNumber == request.CashboxUniqueNumber);
                // The lookup matches on the cashbox, the external number and the Operation type,
                // so other request types with the same number do not collide. SingleOrDefault
                // throws if more than one row matches.
                var offlineRequest = Db.OfflineRequests
                    .SingleOrDefault(
                        x => x.Cashbox.Id == cashbox.Id &&
                             x.ExternalId == request.ExternalCheckNumber &&
                             x.Type == RequestType.Operation);

                if (offlineRequest != null)
                {
                    // The reply is built from the stored request's date and sum, not the current
                    // request's, so a repeat gets back the values saved the first time.
                    var savedRequest = JsonConvert.DeserializeObject<OfflineMoneyOperationRequest>(offlineRequest.Content);
                    var result = new ApiResult<MoneyOperationResponse>(new MoneyOperationResponse
                    {
                        Cashbox = cashbox.ToCashboxInfo(),
                        DateTime = savedRequest.OfflineDate.Value,
                        OfflineMode = true,
                        CashboxOfflineMode = true,
                        Sum = savedRequest.Sum
                    });
                    // The result carries both data and an error code, so the caller receives the
                    // earlier offline outcome together with the duplicate flag.
                    result.AddError(ApiErrorCode.SavedAlreadyInOfflineMode,
                        $"Operation with external check номер {request.ExternalCheckNumber} for sum to {request.OperationType.GetDisplayName()} already saved in offline mode.");
                    return result;
                }
            }

            // A result with no data and no error means validation passed.
            return new ApiResult<MoneyOperationResponse>();
        }

        public override async Task SaveToOfflineStoreAsync(MoneyOperationRequest request, ApiResult<MoneyOperationResponse> response)
        {
            var cashboxId = await Db.Cashboxes
                .Where(x => x.UniqueNumber == request.CashboxUniqueNumber)
                .Select(x => x.Id)
                .SingleAsync();
            // OfflineDate comes from the response's DateTime, not the request, so the stored
            // record keeps the time the response reported.
            var offlineMoneyOperationRequest = new OfflineMoneyOperationRequest
            {
                CashboxUniqueNumber = request.CashboxUniqueNumber,
                OperationType = request.OperationType,
                Token = request.Token,
                ExternalCheckNumber = request.ExternalCheckNumber,
                OfflineDate = response.Data.DateTime,
                Sum = request.Sum
            };
            var content = JsonConvert.SerializeObject(offlineMoneyOperationRequest);
            await Db.AddAsync(new OfflineRequest
            {
                Type = RequestType.Operation,
                Content = content,
                ExternalId = request.ExternalCheckNumber,
                Cashbox = Db.Cashboxes.Find(cashboxId)
            });
            await Db.SaveChangesAsync();
        }

        public override async Task UpdateLocalStorageAsync(MoneyOperationRequest request, ApiResult<MoneyOperationResponse> response)
        {
            var cashbox = await Db.Cashboxes
                .SingleAsync(x => x.UniqueNumber == request.CashboxUniqueNumber);
            // The address is always overwritten, but OFD fields change only when the response
            // includes OFD data. Otherwise the previous values stay.
            cashbox.Address = response.Data.Cashbox.Address;
            if (response.Data.Cashbox.Ofd != null)
            {
                cashbox.OfdName = response.Data.Cashbox.Ofd.Name;
                cashbox.OfdHost = response.Data.Cashbox.Ofd.Host;
                cashbox.OfdCode = response.Data.Cashbox.Ofd.Code;
            }

            // long.Parse throws on a null or non-numeric IdentityNumber, and nothing has been
            // saved yet at that point.
            cashbox.IdentityNumber = long.Parse(response.Data.Cashbox.IdentityNumber);
            var shiftService = new ShiftService(Db);
            await shiftService.OpenShiftAsync(cashbox.Id, response.Data.DateTime);
            var state = await Db.CashboxStates
                .SingleAsync(x => x.Cashbox.UniqueNumber == request.CashboxUniqueNumber);
            // The balance is replaced by the response's sum rather than adjusted locally. The
            // totals below grow by the request sum instead: a deposit of 50 adds 50 to
            // CashDeposits, whatever balance the response reports.
            state.SumInCashbox = (double)response.Data.Sum;
            state.OfflineModeStart = response.Data.StartOfflineMode;

            // Any other operation type changes neither total.
            switch (request.OperationType)
            {
                case MoneyPlacementTypeEnum.Deposit:
                    state.CashDeposits += (double)request.Sum;
                    break;
                case MoneyPlacementTypeEnum.Withdrawal:
                    state.CashWithdrawals += (double)request.Sum;
                    break;
            }

            // These changes are saved before SaveLastOperationAsync runs, so they persist even if
            // that call fails.
            await Db.SaveChangesAsync();

            await SaveLastOperationAsync(request, response, cashbox, RequestType.Operation,
                request.ExternalCheckNumber);
        }

        public override ApiResult ConvertBeforeReply(ApiResult<MoneyOperationResponse> response)
        {
            // The response is passed on unchanged.
            return response;
        }
    }
}
