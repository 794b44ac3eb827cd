using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Serilog;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.DAL.Entities;
using DradaRex.LocalServer.Infrastructure;
using DradaRex.LocalServer.Managers;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;

internal class CashboxService
{
    private readonly IRequestGateway _requestHandler;
    private readonly MainDbContext _context;

    public CashboxService(IRequestGateway requestHandler, MainDbContext context, IOptions<AppConfig> appConfigOptions)
    {
        _requestHandler = requestHandler;
        _requestHandler.SetTimeout(TimeSpan.FromSeconds(appConfigOptions.Value.DefaultRequestTimeout));
        _context = context;
    }
    
    public async Task<ApiResult<bool>> ActivateCashboxAsync(string uniqueNumber, string token)
    {
        try
        {   
            var user = await _context.Users.Where(x => x.CurrentToken == token).Select(x => (long?)x.Id).FirstOrDefaultAsync();
            if (user == null)
                return new ApiResult<bool>(ApiErrorCode.ExpiredToken, "Пользователь не найден.");

            var cashboxInBd = await _context.Cashboxes.Where(x => x.UniqueNumber == uniqueNumber).Select(x => (long?)x.Id).SingleOrDefaultAsync();
            
            if (cashboxInBd == null)
                return await AddCashboxDataFromCloud(uniqueNumber, token);

            return new ApiResult<bool>(true);

        }
        catch (Exception e)
        {
            Log.Error(e, "Error when activate cashbox", uniqueNumber);
            return new ApiResult<bool>(ApiErrorCode.UnspecifiedError, ResourceTextReader.ResolveText("", 58846) + uniqueNumber);
        }
    }

    internal async Task<ApiResult<CashboxMobileStateResponse>> GetCashboxMobileStateAsync(string uniqueNumber, string token)
    {
        return await _requestHandler.SendRequest<ApiResult<CashboxMobileStateResponse>>(
            "Cashbox/GetMobileState", new MobileCashboxRequest
            {
                CashboxUniqueNumber = uniqueNumber,
                Token = token,
                Platform = $"{Environment.OSVersion.Platform}, версия: {Environment.OSVersion.Version}",
                PlatformSerialNumber = null,
                ProductVersion = $"Локальный сервер: {System.Reflection.Assembly.GetExecutingAssembly().GetName().Version}"
            }, _context);
    }

    internal async Task<bool> IsServiceAvailableAsync()
    {
        try
        {
            var response = await _requestHandler.SendAsync(new HttpRequestMessage
            {
                Method = HttpMethod.Get,
                RequestUri = new Uri(ResourceTextReader.ResolveText("", 61329), UriKind.Relative)
            });
            response.EnsureSuccessStatusCode();
            return true;
        }
        catch (Exception e)
        {
            Log.Error(e, ResourceTextReader.ResolveText("", 58844));
            return false;
        }
    }

    internal async Task<bool> HasPendingOfflineRequestsAsync(string uniqueNumber)
    {
        return await _context.OfflineRequests.AnyAsync(x => x.Cashbox.UniqueNumber == uniqueNumber);
    }

    private async Task<ApiResult<bool>> AddCashboxDataFromCloud(string uniqueNumber, string token)
    {
        // Добавление отсутствующих на локальном сервере данных

        var cashboxCloudState = await GetCashboxMobileStateAsync(uniqueNumber, token);
        if (cashboxCloudState == null)
        {
            return new ApiResult<bool>(ApiErrorCode.UnspecifiedError, ResourceTextReader.ResolveText("", 58661));
        }

        if (cashboxCloudState.HasError())
        {
            return new ApiResult<bool> { Errors = cashboxCloudState.Errors };
        }

        var organizationXinCloud = await GetOfdAsync(token);

        if (organizationXinCloud == null)
        {
            return new ApiResult<bool>(ApiErrorCode.UnspecifiedError, ResourceTextReader.ResolveText("", 58661));
        }

        if (organizationXinCloud.HasError())
        {
            return new ApiResult<bool> { Errors = organizationXinCloud.Errors };
        }

        if (cashboxCloudState.Data.OfflineSupportMode == OfflineSupportMode.NotSet)
        {
            return new ApiResult<bool>(ApiErrorCode.NotSetOfflineMode, ResourceTextReader.ResolveText("", 62980));
        }

        var cloudData = cashboxCloudState.Data;
        

        var cashbox = new Cashbox
        {
            UniqueNumber = uniqueNumber,
            IdentityNumber = cloudData.CashboxIdentityNumber,
            RegistrationNumber = cloudData.CasboxRegistrationNumber,
            RoundType = cloudData.RoundType.GetValueOrDefault(),
            Name = cloudData.CashboxName,
            AutoWithdrawal = cloudData.AutoWithDrawal,
            Address = cloudData.Address,
            OfdName = cloudData.Ofd?.Name,
            OfdHost = cloudData.Ofd?.Host,
            OfdProtocolVersion = cloudData.OfdProtocolVersion,
            
            OfflineSupportMode = cloudData.OfflineSupportMode,
            OrganizationXin = organizationXinCloud.Data.TaxPayerXin,
            OrganizationFullName = organizationXinCloud.Data.TaxPayerName,
            OrganizationVatNumber = organizationXinCloud.Data.TaxPayerVatNumber,
            OrganizationVatSeria = organizationXinCloud.Data.TaxPayerVatSeria,
            OrganizationIsVatPayer = organizationXinCloud.Data.VatPayer,
            AllowedTaxValues = organizationXinCloud.Data.TaxPercents.Select(x => x.Value).ToArray()
        };

        var cashboxState = new CashboxState
        {
            CashDeposits = (double)cloudData.DepositMoneyInShift,
            CashWithdrawals = (double)cloudData.WithdrawalMoneyInShift,
            DocumentsCount = (int)cloudData.ShiftLastDocumentNumber,
            
            OfflineModeStart = cloudData.StartOfflineMode,
            
            ShiftOpened = cloudData.ShiftOpened,
            ShiftClosedOn = cloudData.ShiftClosedOn,
            ShiftNumber = cloudData.ShiftNumber,
            
            Cashbox = cashbox,
            SumInCashbox = (double)cloudData.SumInCashbox
        };
        if (cloudData.StartShiftNonNullable != null)
        {
            cashboxState.NNStartSell = (double)cloudData.StartShiftNonNullable.Sell;
            cashboxState.NNStartBuy = (double)cloudData.StartShiftNonNullable.Buy;
            cashboxState.NNStartReturnBuy = (double)cloudData.StartShiftNonNullable.ReturnBuy;
            cashboxState.NNStartReturnSell = (double)cloudData.StartShiftNonNullable.ReturnSell;
        }
        

        cashboxState.OperationsSummary.Add(AddOperationSummary(OperationTypeEnum.Sell, cloudData.Sell, (double)cloudData.CurrentNonNullable.Sell - cashboxState.NNStartSell));
        cashboxState.OperationsSummary.Add(AddOperationSummary(OperationTypeEnum.Buy, cloudData.Buy, (double)cloudData.CurrentNonNullable.Buy - cashboxState.NNStartBuy));
        cashboxState.OperationsSummary.Add(AddOperationSummary(OperationTypeEnum.ReturnBuy, cloudData.ReturnBuy, (double)cloudData.CurrentNonNullable.ReturnBuy - cashboxState.NNStartReturnBuy));
        cashboxState.OperationsSummary.Add(AddOperationSummary(OperationTypeEnum.ReturnSell, cloudData.ReturnSell, (double)cloudData.CurrentNonNullable.ReturnSell - cashboxState.NNStartReturnSell));

        _context.Add(cashbox);
        _context.Add(cashboxState);
        await _context.SaveChangesAsync();

        var accessManager = new AccessManager(_context);
        var cashierAccess = await accessManager.AddAccessToCashboxAsync(uniqueNumber, token);

        if (cashierAccess)
        {
            await _context.SaveChangesAsync();
        }

        return new ApiResult<bool>(true);


    }

    private OperationSummary AddOperationSummary(OperationTypeEnum type, OperationTypeSummaryApiModel operationTypeSummaryApiModel, double sumOffset)
    {
        var operationSummary = new OperationSummary
        {
            Type = type, Sum = sumOffset
        };

        if (operationTypeSummaryApiModel is { })
        {
            operationSummary.Count = operationTypeSummaryApiModel.Count;
            operationSummary.Tax = (double)operationTypeSummaryApiModel.VAT;
            operationSummary.Change = (double)operationTypeSummaryApiModel.Change;
            
            operationSummary.Taken = (double)operationTypeSummaryApiModel.Taken;
            operationSummary.Discounts = (double)operationTypeSummaryApiModel.Discount;
            
            operationSummary.Markups = (double)operationTypeSummaryApiModel.Markup;
        }

        foreach (PaymentTypeEnum paymentType in Enum.GetValues(typeof(PaymentTypeEnum)))
        {
            var paymentSummary = new PaymentSummary{Type = paymentType};

            if (operationTypeSummaryApiModel is { })
            {
                var paymentTypeInCloud = operationTypeSummaryApiModel.PaymentsByTypesApiModel
                    .SingleOrDefault(x => x.Type == paymentType);

                if (paymentTypeInCloud is { })
                {
                    paymentSummary.Sum = (double)paymentTypeInCloud.Sum;
                }
            }

            operationSummary.PaymentsSummary.Add(paymentSummary);
        }

        return operationSummary;
    }

    public async Task RefreshOrganizationInfoAsync(long cashboxId)
    {
        var token = await GetTokenFromLastOperationAsync(cashboxId);

        await SetOfdByTokenAsync(cashboxId, token);
    }

    private async Task SetOfdByTokenAsync(long cashboxId, string token)
    {
        if (string.IsNullOrEmpty(token))
            return;

        var response = await GetOfdAsync(token);

        if (response is null || response.HasError())
            return;

        var cashbox = await _context.Cashboxes.FindAsync(cashboxId);
        cashbox.OrganizationVatNumber = response.Data.TaxPayerVatNumber;
        cashbox.OrganizationVatSeria = response.Data.TaxPayerVatSeria;
        cashbox.OrganizationIsVatPayer = response.Data.VatPayer;
        cashbox.AllowedTaxValues = response.Data.TaxPercents.Select(x => x.Value).ToArray();
        await _context.SaveChangesAsync();
    }

    private async Task<ApiResult<OrganizationInfoForPrintResponse>> GetOfdAsync(string token)
    {
        return await _requestHandler.SendRequest<ApiResult<OrganizationInfoForPrintResponse>>(
            "Cashbox/OrganizationInfoForPrint", new OrganizationInfoRequest {Token = token}, _context);
    }

    public async Task RefreshCashboxStateAsync(long cashboxId)
    {
        var token = await GetTokenFromLastOperationAsync(cashboxId);
        
        await UpdateCashboxByTokenAsync(cashboxId, token);
    }

    private async Task UpdateCashboxByTokenAsync(long cashboxId, string token)
    {
        if (string.IsNullOrEmpty(token))
            return;

        var cashbox = await _context.Cashboxes.FindAsync(cashboxId);
        var response = await GetCashboxMobileStateAsync(cashbox.UniqueNumber, token);

        if (response is null || response.HasError())
            return;

        var data = response.Data;
        cashbox.IdentityNumber = data.CashboxIdentityNumber;
        cashbox.RegistrationNumber = data.CasboxRegistrationNumber;
        cashbox.RoundType = data.RoundType.GetValueOrDefault();
        cashbox.Name = data.CashboxName;
        cashbox.AutoWithdrawal = data.AutoWithDrawal;
        cashbox.Address = data.Address;
        cashbox.OfdName = data.Ofd?.Name;
        cashbox.OfdHost = data.Ofd?.Host;
        cashbox.OfdCode = data.Ofd?.Code ?? OfdEnum.Other;
        
        cashbox.OfflineSupportMode = data.OfflineSupportMode;
        cashbox.OfdProtocolVersion = data.OfdProtocolVersion;
        await _context.SaveChangesAsync();
    }

    private async Task<string> GetTokenFromLastOperationAsync(long cashboxId)
    {
        var lastOperation = await _context.LastOperations.Where(x => x.Cashbox.Id == cashboxId)
            .OrderByDescending(x => x.Date).FirstOrDefaultAsync();

        if (lastOperation != null)
        {
            var request = JsonConvert.DeserializeObject<AuthorizedRequest>(lastOperation.Request);
            return request.Token;
        }

        return _context.Cashboxes.Where(x => x.Id == cashboxId)
            .SelectMany(x => x.Users).OrderByDescending(x => x.UserId)
            .Select(x => x.User.CurrentToken).FirstOrDefault();
    }
}
