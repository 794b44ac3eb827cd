/*
 * Describes how a sale, return or purchase check is handled for one cashbox.
 * PrepareRequestBeforeSend fills in the external number, offline date and offline number.
 * ValidateAsync rejects bad or duplicate checks, and replays the earlier answer for an external
 * number it has already seen. When the check is issued offline, CreateOfflineResponseAsync builds
 * the reply and SaveToOfflineStoreAsync queues the request as JSON. UpdateLocalStorageAsync then
 * adds the check to the shift totals used by reports and records it as the last operation. The
 * duplicate lookups in validation only work because those stored records carry the external
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.DAL.Entities;
using DradaRex.LocalServer.Descriptions;
using DradaRex.LocalServer.Extensions;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;
using DradaRex.Resources;

internal class CheckOperationDescription : AuthorizedInteractionDescription<CheckOperationRequest, ApiResult<CheckOperationResponse>>
{
    public CheckOperationDescription(MainDbContext x) : base(x) { }
    public override void PrepareRequestBeforeSend(CheckOperationRequest request)
    {
        // An empty or null external number is replaced by a new GUID string, so every request has
        // an external number that later duplicate lookups can key on.
        request.ExternalCheckNumber = string.IsNullOrEmpty(request.ExternalCheckNumber) ? Guid.NewGuid().ToString() : request.ExternalCheckNumber;

        // Single throws if no cashbox has this unique number, or if more than one does. The
        // identity number comes from the value last stored by UpdateLocalStorageAsync.
        var identityNumber = Db.Cashboxes.Single(x => x.UniqueNumber == request.CashboxUniqueNumber).IdentityNumber;
        request.OfflineDate ??= DateTime.Now;
        // The offline number is always regenerated from the identity number and the date,
        // overwriting any number the caller sent.
        request.OfflineNumber = TicketConstants.GenerateOfflineNumber(identityNumber, request.OfflineDate.Value);
    }

    public override string Url => Api.POST_CHECK_OPERATION_URL;

    public override string GetCashboxUniqueNumber(CheckOperationRequest request) => request.CashboxUniqueNumber;

    public override async Task<ApiResult<CheckOperationResponse>> ValidateAsync(CheckOperationRequest request)
    {
        {
            // Data-annotation checks run first, and only the first failure's message is returned
            // as BadRequest.
            var validationResults = request.Validate(new System.ComponentModel.DataAnnotations.ValidationContext(request));
            if (validationResults.Any())
            {
                var validationResult = validationResults.First();
                return new ApiResult<CheckOperationResponse>(ApiErrorCode.BadRequest, validationResult.ErrorMessage);
            }

            // The cashbox state holds the shift, offline-mode and cash-drawer figures used by the
            // checks below. SingleAsync throws if the cashbox has no state row.
            var lastState = await Db.CashboxStates.SingleAsync(x => x.Cashbox.UniqueNumber == request.CashboxUniqueNumber);

            // Only a shift that is open (opened and not closed) is age-checked. For example, a
            // shift opened at 08:00 yesterday gives 25 hours at 09:00 today, which exceeds one
            // day, so the check is refused until the shift is closed.
            if (lastState.ShiftClosedOn == null && lastState.ShiftOpened != null)
            {
                if ((DateTime.Now - lastState.ShiftOpened.Value) > TimeSpan.FromDays(1)){
                    return new ApiResult<CheckOperationResponse>(ApiErrorCode.ShiftIsOpenedMoreThan24Hours, CommonResource.DurationOfShiftMoreThan24HoursCloseShift);
                }
            }

            // Refuses new checks once the offline period that began at OfflineModeStart passes the
            // threshold set in the base class.
            if (OfflinePeriodMoreThanThreshold(lastState.OfflineModeStart))
            {
                return new ApiResult<CheckOperationResponse>(ApiErrorCode.OfflineModeProlongLimitAchieved, CommonResource.OfflineModeDurationMore72Hours);
            }

            var cashbox = await Db.Cashboxes.SingleAsync(x => x.UniqueNumber == request.CashboxUniqueNumber);
            // Payment types are limited by protocol version. At exactly this version, Provision
            // and Credit payments are refused. Below it, Advance payments are refused. Newer
            // versions pass both checks.
            if (cashbox.OfdProtocolVersion == OfdProtocolVersionEnum.CheckningV220_107_202_104 && request.Payments.Any(x => x.PaymentType == PaymentTypeEnum.Provision || x.PaymentType == PaymentTypeEnum.Credit))
            {
                return new ApiResult<CheckOperationResponse>(ApiErrorCode.BadRequest, CommonResource.ProvisionCanBePresentedViaCorrectionTicket);
            }
            else if (cashbox.OfdProtocolVersion < OfdProtocolVersionEnum.CheckningV220_107_202_104 && request.Payments.Any(x => x.PaymentType == PaymentTypeEnum.Advance))
            {
                return new ApiResult<CheckOperationResponse>(ApiErrorCode.BadRequest, CommonResource.AdvanceCanBePresentedViaCorrectionTicket);
            }

            foreach (var position in request.Positions)
            {
                // A position with no tax percent is skipped. The first position whose percent is
                // not in the cashbox's allowed list ends validation, and its name and percent go
                // into the message.
                if (position.TaxPercent.HasValue && !cashbox.AllowedTaxValues.Contains(position.TaxPercent.Value))
                {
                    return new ApiResult<CheckOperationResponse>(ApiErrorCode.BadRequest, string.Format(CommonResource.PositionHasWrongTax, position.PositionName, position.TaxPercent.Value));
                }
            }

            foreach (var modifier in request.TicketModifiers)
            {
                // The same allowed-tax rule applies to ticket modifiers, identified by their text
                // in the message.
                if (modifier.TaxPercent.HasValue && !cashbox.AllowedTaxValues.Contains(modifier.TaxPercent.Value))
                {
                    return new ApiResult<CheckOperationResponse>(ApiErrorCode.BadRequest, string.Format(CommonResource.ModifierHasWrongTax, modifier.Text, modifier.TaxPercent.Value));
                }
            }

            if (!string.IsNullOrEmpty(request.ExternalCheckNumber))
            {
                // Duplicate detection looks for two records stored under this external number: a
                // queued offline request, and a completed last operation.
                var offlineRequest = await Db.OfflineRequests.SingleOrDefaultAsync(x => x.Cashbox.Id == cashbox.Id && x.ExternalId == request.ExternalCheckNumber && (int)(x.Type) == 0);
                var lastOperation = await FindLastOperationAsync(cashbox.Id, RequestType.SaleOrReturn, request.ExternalCheckNumber);
                // The check is queued offline but has no completed operation yet. Its reply is
                // rebuilt from the stored JSON, so the caller gets the same fiscal number, date
                // and ticket links as the first time.
                if (offlineRequest != null && lastOperation == null)
                {
                    var offlineRequestValue = JsonConvert.DeserializeObject<OfflineCheckOperationRequest>(offlineRequest.Content);
                    // The total is recomputed from the stored check using the current request's
                    // round type. It is the non-storno position sums plus modifier amounts, minus
                    // the rounded discount, plus the rounded markup.
                    var rounder = RoundersFactory.GetRounder(request.RoundType);
                    var sum = offlineRequestValue.Positions.Where(x => !x.IsStorno).Select(x => x.CalculateSum(rounder)).ToList();
                    sum.AddRange(offlineRequestValue.TicketModifiers.Select(x => x.AffectedSum));
                    sum.Add(rounder.RoundItem(-offlineRequestValue.Discount));
                    sum.Add(rounder.RoundItem(offlineRequestValue.Markup));
                    // Example: positions of 100 and 50, a modifier of -10, a discount of 5 and no
                    // markup give 100+50-10-5+0 = 135 before total rounding.
                    var total = rounder.RoundTotal(sum);
                    var duplicateResult = new ApiResult<CheckOperationResponse>(new CheckOperationResponse
                    {
                        Cashbox = cashbox.ToCashboxInfo(),
                        DateTime = offlineRequestValue.OfflineDate!.Value,
                        OfflineMode = true,
                        CashboxOfflineMode = true,
                        CheckNumber = offlineRequestValue.OfflineNumber,
                        TicketUrl = TicketConstants.GenerateTicketUrl(cashbox.RegistrationNumber, offlineRequestValue.OfflineNumber, total, offlineRequestValue.OfflineDate!.Value, cashbox.OfdHost, cashbox.OfdCode),
                        TicketPrintUrl = TicketConstants.GenerateTicketUrl(cashbox.UniqueNumber, offlineRequestValue.ExternalCheckNumber, lastState.ShiftNumber)
                    });
                    // The rebuilt data is returned together with a duplicate error, so the caller
                    // sees both the earlier check and the reason it was not issued again.
                    duplicateResult.AddError(ApiErrorCode.DuplicateExternalCheckNumberInOfflineRequests, $"Документ с внешним номером {request.ExternalCheckNumber} уже отправлен офлайн с фискальным номером {offlineRequestValue.OfflineNumber}");
                    return duplicateResult;
                }
                else if (lastOperation != null)
                {
                    // The earlier reply was stored as JSON, so it is deserialized to replay it.
                    var operationResult = JsonConvert.DeserializeObject<ApiResult<CheckOperationResponse>>(lastOperation.Response);
                    if (operationResult.Data == null)
                    {
                        // An earlier reply with no data, such as an earlier error, is returned
                        // exactly as stored.
                        return operationResult;
                    }
                    else
                    {
                        var operationResultData = operationResult.Data;
                        // Otherwise the stored check fields are copied into a new reply that
                        // carries fresh cashbox info, and a duplicate error is attached.
                        var duplicateResult = new ApiResult<CheckOperationResponse>(new CheckOperationResponse
                        {
                            Cashbox = cashbox.ToCashboxInfo(),
                            DateTime = operationResultData.DateTime,
                            OfflineMode = true,
                            CashboxOfflineMode = true,
                            CheckNumber = operationResultData.CheckNumber,
                            ShiftNumber = operationResultData.ShiftNumber,
                            CheckOrderNumber = operationResultData.CheckOrderNumber,
                            EmployeeName = operationResultData.EmployeeName,
                            StartOfflineMode = operationResultData.StartOfflineMode,
                            TicketUrl = operationResultData.TicketUrl,
                            TicketPrintUrl = operationResultData.TicketPrintUrl
                        });
                        duplicateResult.AddError(ApiErrorCode.DuplicateExternalCheckNumberInOfflineRequests, $"Документ с внешним номером {request.ExternalCheckNumber} уже отправлен офлайн с фискальным номером {operationResultData.CheckNumber}");
                        return duplicateResult;
                    }
                }
            }

            // For purchases and returns, money leaves the drawer. Their cash payments may not
            // exceed SumInCashbox. Example: 500 in the drawer and 600 in cash payments gives
            // WrongSum, with 500 in the message.
            if (request.OperationType == OperationTypeEnum.Purchase || request.OperationType == OperationTypeEnum.Return)
            {
                var shiftSum = lastState.SumInCashbox;
                var paidSum = (double)request.Payments.Where(x => x.PaymentType == PaymentTypeEnum.Cash).Sum(x => x.Sum);
                if (shiftSum < paidSum)
                {
                    return new ApiResult<CheckOperationResponse>(ApiErrorCode.WrongSum, string.Format(CommonResource.WrongSumInShiftFormat, shiftSum));
                }
            }
        }

        // Reached only when every check above passes. The result carries no data.
        return new ApiResult<CheckOperationResponse>();
    }

    /// <summary>
    /// Формирование ответа сервера по фискальному чеку, пробитому в оффлайн-режиме.
    /// </summary>
    /// <param name="request">Полученные от клиента данные, по которым будет сформирован фискальный чек.</param>
    /// <returns>Ответ сервера с данными фискального чека.</returns>
    public override async Task<ApiResult<CheckOperationResponse>> CreateOfflineResponseAsync(CheckOperationRequest request)
    {
        // Only the state is queried here, so its Cashbox navigation is loaded explicitly on the
        // next lines before use.
        var cashboxState = await Db.CashboxStates.SingleAsync(x => x.Cashbox.UniqueNumber == request.CashboxUniqueNumber);
        var now = DateTime.Now;
        await Db.Entry(cashboxState).Reference(x => x.Cashbox).LoadAsync();
        var cashbox = cashboxState.Cashbox;
        // The shift is opened through ShiftService at the current time before the check is
        // numbered against the state's shift.
        await new ShiftService(Db).OpenShiftAsync(cashbox.Id, now);
        // The employee name comes from the user whose current token matches the request.
        // SingleAsync throws if no user matches, or if more than one does.
        var user = await Db.Users.Where(x => x.CurrentToken == request.Token).Select(x => x.FullName).SingleAsync();

        var rounder = RoundersFactory.GetRounder(request.RoundType);

        var positions = request.Positions.Where(x => !x.IsStorno).ToArray();
        // This is the same total formula as in UpdateLocalStorageAsync: non-storno positions, plus
        // rounded modifier amounts, minus the rounded discount, plus the rounded markup. The
        // result goes into the ticket link.
        var sum = positions.Sum(x => x.CalculateSum(rounder)) + request.TicketModifiers.Sum(x => rounder.RoundItem(x.AffectedSum)) - rounder.RoundItem(request.Discount) + rounder.RoundItem(request.Markup);
        // CheckOrderNumber is the document count plus one, because UpdateLocalStorageAsync
        // increments DocumentsCount only after this reply exists. StartOfflineMode keeps an
        // existing offline start, or begins one now.
        var operationResponse = new ApiResult<CheckOperationResponse>(new()
        {
            Cashbox = cashbox.ToCashboxInfo(),
            DateTime = request.OfflineDate ?? now,
            ShiftNumber = cashboxState.ShiftNumber,
            OfflineMode = true,
            CashboxOfflineMode = true,
            CheckNumber = request.OfflineNumber!,
            CheckOrderNumber = cashboxState.DocumentsCount + 1,
            StartOfflineMode = cashboxState.OfflineModeStart ?? now,
            EmployeeName = user,
            TicketUrl = TicketConstants.GenerateTicketUrl(cashbox.RegistrationNumber, request.OfflineNumber!, sum, request.OfflineDate ?? now, cashbox.OfdHost, cashbox.OfdCode),
            TicketPrintUrl = TicketConstants.GenerateTicketUrl(cashbox.UniqueNumber, request.ExternalCheckNumber, cashboxState.ShiftNumber),
        });

        return operationResponse;
    }

    /// <summary>
    /// Сохранение оффлайн-запроса в базу данных, что бы по возвращению работы ОФД можно было бы отправить
    /// оффлайн-запрос в ОФД. Формат офлайн-запроса на данный момент является таким же как и клиенский запрос.
    /// </summary>
    /// <param name="request">Описание отправляемого запроса.</param>
    /// <param name="response">Описание "пустого" ответа.</param>
    public override async Task SaveToOfflineStoreAsync(CheckOperationRequest request, ApiResult<CheckOperationResponse> response)
    {
        // The queued payload copies the client request field by field. OfflineDate and
        // OfflineNumber come from the reply's Data, so response.Data must be set, and the queued
        // check matches what the client was told.
        var offlineRequestData = new OfflineCheckOperationRequest
        {
            Positions = request.Positions,
            CashboxUniqueNumber = request.CashboxUniqueNumber,
            Change = request.Change,
            OperationType = request.OperationType,
            Payments = request.Payments,
            Token = request.Token,
            RoundType = request.RoundType,

            CustomerEmail = request.CustomerEmail,
            Discount = request.Discount,
            ExternalCheckNumber = request.ExternalCheckNumber,
            LotteryInfo = request.LotteryInfo,
            Markup = request.Markup,
            OfflineDate = response.Data.DateTime,
            OfflineNumber = response.Data.CheckNumber,
            CustomerPhone = request.CustomerPhone,
            CustomerXin = request.CustomerXin,
            ExtendedModule = request.ExtendedModule,
            TaxValues = request.TaxValues,
            TicketModifiers = request.TicketModifiers,
            CardPaymentDetails = request.CardPaymentDetails,
            ExternalOrderNumber = request.ExternalOrderNumber,
        };

        var cashbox = await Db.Cashboxes.SingleAsync(x => x.UniqueNumber == request.CashboxUniqueNumber);
        string offlineRequestDataJson = JsonConvert.SerializeObject(offlineRequestData);
        // ExternalId holds the external number, which is what ValidateAsync searches to detect a
        // check that was already queued.
        var offlineRequest = new OfflineRequest
        {
            Type = RequestType.SaleOrReturn,
            Content = offlineRequestDataJson,
            Cashbox = cashbox,
            ExternalId = request.ExternalCheckNumber
        };
        await Db.OfflineRequests.AddAsync(offlineRequest);
        // The queued request is saved at once, in its own SaveChangesAsync call.
        await Db.SaveChangesAsync();
    }

    /// <summary>
    /// Выполняются апдейты по локальной базе данных по результату регистрации чека. Данные рассчеты необходимы для корректного отображения
    /// данных в Х и Z-отчете.
    /// </summary>
    /// <param name="request">Данные запроса.</param>
    /// <param name="response">Данные запроса ответа.</param>
    public override async Task UpdateLocalStorageAsync(CheckOperationRequest request, ApiResult<CheckOperationResponse> response)
    {
        var cashbox = await Db.Cashboxes.SingleAsync(x => x.UniqueNumber == request.CashboxUniqueNumber);
        // Cashbox details are refreshed from each reply. OFD fields change only when the reply
        // includes OFD data.
        cashbox.Address = response.Data.Cashbox.Address;
        if (response.Data.Cashbox.Ofd != null)
        {
            cashbox.OfdName = response.Data.Cashbox.Ofd.Name;
            cashbox.OfdHost = response.Data.Cashbox.Ofd.Host;
            cashbox.OfdCode = response.Data.Cashbox.Ofd.Code;
        }
        // long.Parse throws if the reply's identity number is not numeric. This stored value feeds
        // offline-number generation in PrepareRequestBeforeSend.
        cashbox.IdentityNumber = long.Parse(response.Data.Cashbox.IdentityNumber);

        var cashboxState = await Db.CashboxStates.SingleAsync(x => x.Cashbox.Id == cashbox.Id);
        // The shift is opened at the check's date before the totals are updated.
        await new ShiftService(Db).OpenShiftAsync(cashbox.Id, response.Data.DateTime);

        var positions = request.Positions.Where(x => !x.IsStorno).ToArray();
        var rounder = RoundersFactory.GetRounder(request.RoundType);
        var sum = (double)(positions.Sum(x => x.CalculateSum(rounder)) + request.TicketModifiers.Sum(x => rounder.RoundItem(x.AffectedSum)) - rounder.RoundItem(request.Discount) + rounder.RoundItem(request.Markup));

        // Update CashboxState
        cashboxState.DocumentsCount++;
        // The reply's offline start is copied back, so an offline period begun in
        // CreateOfflineResponseAsync persists, and the value it carries is kept.
        cashboxState.OfflineModeStart = response.Data.StartOfflineMode;
        // One summary row exists per state and operation type, matched by the integer value of the
        // type. SingleAsync throws if that row is missing.
        var operationSummary = await Db.OperationSummaries.SingleAsync(x => x.State.Id == cashboxState.Id && (int)(x.Type) == (int)(request.OperationType));
        // Without an explicit change, change is the payments total minus the check sum. For
        // example, payments of 200 on a sum of 135 give 65, and Taken then becomes 135 + 65 = 200.
        var change = request.Change == null
            ? (double)request.Payments.Sum(x => x.Sum) - sum
            : (double)request.Change.Value;
        operationSummary.Change += change;
        operationSummary.Sum += sum;
        operationSummary.Count += 1;
        operationSummary.Taken += sum + change;
        if (operationSummary.Type == OperationTypeEnum.Sale || operationSummary.Type == OperationTypeEnum.Return)
        {
            // Position taxes are added only for sales and returns, and only when the sum is
            // positive.
            operationSummary.Tax += sum > 0 ? (double)positions.Sum(x => x.Tax) : 0;
            // For a VAT payer, or when any position has tax type 100, the VAT contained in the
            // check discount is subtracted and the VAT contained in the markup is added. For
            // example, a discount of 112 at 0.12 removes 12.00.
            if (positions.Any(x => x.TaxType == 100) || cashbox.OrganizationIsVatPayer)
            {
                const double taxValue = 0.12;
                operationSummary.Tax -= RoundToHalfUp((double)(request.Discount ?? 0), taxValue);
                operationSummary.Tax += RoundToHalfUp((double)(request.Markup ?? 0), taxValue);
            }
        }
        // Discount and markup totals combine the check-level amount with position amounts whose
        // discount or markup was not deleted.
        operationSummary.Discounts += (double)(request.Discount ?? 0) + (double)(positions.Where(x => !x.DiscountDeleted).Sum(x => x.Discount));
        operationSummary.Markups += (double)(request.Markup ?? 0) + (double)(positions.Where(x => !x.MarkupDeleted).Sum(x => x.Markup));

        var paymentTypes = request.Payments.Select(p => p.PaymentType).ToArray();
        // Only payment-summary rows for the payment types in this request are loaded.
        var operationPaymentsSummary = await Db.PaymentSummaries.Where(x => x.OperationSummary.Id == operationSummary.Id && paymentTypes.Contains(x.Type)).ToListAsync();
        foreach (var payment in request.Payments)
        {
            // A missing row is created, and it is also added to the loaded list, so a later
            // payment of the same type reuses it instead of adding a second row.
            var operationPaymentSummary = operationPaymentsSummary.SingleOrDefault(x => x.Type == payment.PaymentType);
            if (operationPaymentSummary == null)
            {
                operationPaymentSummary = new PaymentSummary
                {
                    Type = payment.PaymentType,
                    OperationSummary = operationSummary,
                };
                Db.PaymentSummaries.Add(operationPaymentSummary);
                operationPaymentsSummary.Add(operationPaymentSummary);
            }
            // Change is subtracted from cash entries only, so the cash row records what stayed in
            // the drawer.
            double sumToAdd = (double)payment.Sum - ((payment.PaymentType == PaymentTypeEnum.Cash) ? change : 0);
            operationPaymentSummary.Sum += sumToAdd;
        }

        // Sales add cash to the drawer, while returns and purchases remove it. For example, 200
        // cash with 65 change adds 135 on a sale and removes 135 on a return.
        int mul = 1;
        switch (request.OperationType)
        {
            case OperationTypeEnum.Return:
            case OperationTypeEnum.Purchase:
                mul = -1;
                break;
        }

        cashboxState.SumInCashbox += ((double)request.Payments.Where(x => x.PaymentType == PaymentTypeEnum.Cash).Sum(x => x.Sum) - change) * mul;

        // The totals are saved before the last operation is recorded.
        await Db.SaveChangesAsync();

        // The reply is stored under the external number, which is how ValidateAsync later detects
        // and replays a repeated check.
        await SaveLastOperationAsync(request, response, cashbox, RequestType.SaleOrReturn, request.ExternalCheckNumber);
    }

    /// <summary>
    /// Returns the tax already contained in amount x at rate y, computed as x*y/(1+y) and rounded
    /// to 2 decimals with midpoints rounded away from zero. A rate above 1 throws.
    /// </summary>
    private double RoundToHalfUp(double x, double y)
    {
        if (y > 1)
        {
            throw new System.ArgumentOutOfRangeException(nameof(y), nameof(x));
        }

        var s = Math.Round((x * y) / (1 + (double)y), 2, MidpointRounding.AwayFromZero);
        return s;
    }

    public override ApiResult ConvertBeforeReply(ApiResult<CheckOperationResponse> response)
    {
        // The typed reply is passed through unchanged.
        return response;
    }
}
