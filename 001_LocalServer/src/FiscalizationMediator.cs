using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Options;
using Serilog;
using System;
using System.Linq;
using System.Threading.Tasks;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer.Abstractions;
using DradaRex.LocalServer.Constants;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.Infrastructure;
using DradaRex.LocalServer.Managers;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;

internal class FiscalizationMediator: IDisposable, IMediator
{
    private readonly IRequestGateway _cashboxTaxAPI;
    private readonly MainDbContext _mainDbContext;
    private readonly CashboxService _offlineStore;

    public FiscalizationMediator(IRequestGateway cashboxTaxAPI, MainDbContext mainDbContext, CashboxService offlineStore, IOptions<AppConfig> cfg)
    {
        _cashboxTaxAPI = cashboxTaxAPI;
        _cashboxTaxAPI.SetTimeOut(TimeSpan.FromSeconds(cfg.Value.FiscalizationRequestTimeout));
        _mainDbContext = mainDbContext;
        _offlineStore = offlineStore;
    }

    public async Task<ApiResult> GetResponse<TRequest, TResponse>(IServerInteractionDescription<TRequest, TResponse> description, TRequest request) where TResponse : ApiResult
    {
        TResponse? response = default;
        var cashboxUniqueNumber = description.GetCashboxUniqueNumber(request);
        var authRequest = request as AuthorizedRequest;
        using var lockOffline = await KeyedLocker.LockKeyAsync(GetLockKey(cashboxUniqueNumber, authRequest));

        if(!String.IsNullOrEmpty(cashboxUniqueNumber) && authRequest != null)
        {
            var accessRes = await _offlineStore.ActivateCashboxAsync(cashboxUniqueNumber, authRequest.Token);
            if(accessRes.HasError())
            {
                return new ApiResult<TResponse>
                {
                    Errors = accessRes.Errors
                };
            }
            var mode = await GetOfflineModeAsync(cashboxUniqueNumber);
            if(mode == OfflineSupportMode.Ping && description.NeedPing())
            {
                var pingFailed = await _offlineStore.HasPendingOfflineRequestsAsync(cashboxUniqueNumber);
                if(!pingFailed)
                {
                    pingFailed = !await _offlineStore.IsServiceAvailableAsync();
                }
                if(pingFailed)
                    return ApiResult.Error(ApiErrorCode.InternalOfflineError, Resources.CheckFiscalOperationNoConnection);
            }
        }

        var isConnected = await IsServiceConnected(cashboxUniqueNumber);
        if(!isConnected)
            return ApiResult.Error(ApiErrorCode.InternalOfflineError, Resources.FiscalOperationNoConnection);

        description.PrepareRequestBeforeSend(request);
        if(!await description.MustBeRegisterOffline(request))
        {
            response = await ProcessRequestAsync<TRequest, TResponse>(request, description.Url);
        }                
        if(authRequest != null)
        {
            var accessManager = new AccessManager(_mainDbContext);
            var accessToken = authRequest.Token;
            if(response != null)
            {
                if(response.HasError())
                {
                    if(response.HasError(ApiErrorCode.InvalidAccess))
                    {
                        await accessManager.RemoveAccessToCashboxAsync(cashboxUniqueNumber, accessToken);
                    }
                }
                else
                {
                    await accessManager.AddAccessToCashboxAsync(cashboxUniqueNumber, accessToken);
                }
            }
            else
            {
                var hasAccess = await accessManager.HasAccessToCashboxAsync(cashboxUniqueNumber, accessToken);
                if(!hasAccess)
                {
                    return ApiResult.Error(ApiErrorCode.InvalidAccess, Resources.HasNotAccessRights);
                }
            }
        }

        if(response == null || response.HasError(ApiErrorCode.NetworkError))
        {
            response = await description.ValidateAsync(request);
            if(!response.HasError())
            {
                response = await description.CreateOfflineResponseAsync(request);
                await description.SaveToOfflineStoreAsync(request, response);
            }
        }

        if(response.HasError())
        {
            await description.HandleError(request, response);
            return response;
        }
        else
        {
            await description.UpdateLocalStorageAsync(request, response);
            return description.ConvertBeforeReply(response);
        }
    }

    private string GetLockKey(string cashboxNumber, AuthorizedRequest authRequest)
    {
        return string.IsNullOrEmpty(cashboxNumber) ? (authRequest?.Token??"sys") : cashboxNumber;
    }

    private async Task<TResponse> ProcessRequestAsync<TRequest, TResponse>(TRequest request, string url) where TResponse : ApiResult
    {
        var response = await _cashboxTaxAPI.SendRequest<TResponse>(url, request, _mainDbContext);
        if(response == null)
            Log.Information(Resources.FiscalOperationInfoErrorResponse);
        return response;
    }

    private async Task<bool> IsServiceConnected(string cashboxNumber)
    {
        var lastOfflineCheckDate = new DateTime(2024,2,29,23,0,0);
        var nextOfflineCheckDate = new DateTime(2024,2,29,23,59,59);
        var currentDate = DateTime.Now;
        if(currentDate >= lastOfflineCheckDate && currentDate <= nextOfflineCheckDate)
        {
            return true;
        }
        var lastConnectedDate = await _mainDbContext.LastOperations.Where(x => x.Cashbox.UniqueNumber == cashboxNumber).OrderByDescending(x => x.Date).Select(x => (DateTime?)x.Date).FirstOrDefaultAsync();
        if(lastConnectedDate.HasValue && lastConnectedDate.Value > DateTime.Now)
            return false;
        return true;
    }

    private async Task<OfflineSupportMode> GetOfflineModeAsync(string cashboxNumber)
    {
        return await _mainDbContext.Cashboxes.Where(x => x.UniqueNumber == cashboxNumber).Select(x => x.OfflineSupportMode).FirstOrDefaultAsync();
    }

    public void Dispose()
    {
        _mainDbContext.Dispose();
    }
}
