using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer.DAL;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;

internal class RefreshingHttpClient : IRequestGateway
{
    private readonly RemoteApiClient _client;

    public RefreshingHttpClient(RemoteApiClient client)
    {
        _client = client;
    }

    public async Task<T> SendRequest<T>(string requestUrl, object requestBody, MainDbContext dbContext) where T : class
    {
        var request = requestBody as AuthorizedRequest;
        string originalToken = null;
        if (request != null)
        {
            originalToken = request.Token;
            await ReplaceWithRealToken(request, dbContext);
        }

        var result = await _client.SendRequest<T>(requestUrl, requestBody, dbContext);
        if (result == null)
        {
            if (!string.IsNullOrEmpty(originalToken)) { request.Token = originalToken; }
            return default;
        }

        if (request == null) { return result; }

        if (!(result is ApiResult apiResult)) { return result; }

        if (!apiResult.HasError() || !apiResult.HasError(ApiErrorCode.TokenExpired)) { return result; }

        var tokenService = new UserTokenService(_client, dbContext);
        var realToken = await tokenService.ResolveRealTokenAsync(request.Token);
        await dbContext.SaveChangesAsync();

        if (string.IsNullOrEmpty(realToken)) { return result; }

        request.Token = realToken;
        return await _client.SendRequest<T>(requestUrl, request, dbContext);
    }

    private async Task ReplaceWithRealToken(AuthorizedRequest request, MainDbContext dbContext)
    {
        var realToken = await dbContext.Users
            .Where(it => it.CurrentToken == request.Token || it.RealToken == request.Token)
            .Select(it => it.RealToken)
            .SingleOrDefaultAsync();

        if (!string.IsNullOrEmpty(realToken)) { request.Token = realToken; }
    }

    public void SetTimeout(TimeSpan timeout)
    {
        _client.SetTimeout(timeout);
    }

    public Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
    {
        return _client.SendAsync(request);
    }
}
