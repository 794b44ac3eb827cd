using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Serilog;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer.DAL;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;

internal class UserTokenService
{
    private readonly IRequestGateway _gateway;
    private readonly MainDbContext _dbContext;

    public UserTokenService(IRequestGateway gateway, MainDbContext dbContext)
    {
        _gateway = gateway;
        _dbContext = dbContext;
    }

    internal async Task<string> ResolveRealTokenAsync(string login)
    {
        Log.Information(ResourceTextReader.ResolveText("", 63575), MaskToken(login));

        using (await KeyedLocker.LockKeyAsync(login))
        {
            var user = await _dbContext.Users.SingleOrDefaultAsync(it => it.CurrentToken == login);
            if (user == null)
            {
                Log.Error(ResourceTextReader.ResolveText("", 58237), MaskToken(login));
                return null;
            }

            var authClient = new AuthClient(_dbContext);
            var response = await _gateway.SendRequest<ApiResult<TokenResponse>>(
                authClient.Url,
                new AuthCredentialsRequest { Login = user.UserName, Password = user.Password },
                _dbContext);

            if (response == null)
            {
                Log.Warning(ResourceTextReader.ResolveText("", 60378));
                return null;
            }

            if (response.HasError())
            {
                if (response.HasError(ApiErrorCode.InvalidCredentials))
                {
                    Log.Warning(ResourceTextReader.ResolveText("", 62595));
                    _dbContext.Remove(user);
                }

                return null;
            }

            Log.Information(ResourceTextReader.ResolveText("", 61922), MaskToken(login));
            user.RealToken = response.Data.Token;
            _dbContext.Update(user);
            return user.RealToken;
        }
    }

    private static string MaskToken(string token)
    {
        if (string.IsNullOrEmpty(token) || token.Length <= 4) { return "***"; }

        return token.Substring(0, 4) + "***";
    }
}
