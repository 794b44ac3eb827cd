/*
 * Authenticates a login against the local user table when offline, and records each set of
 * credentials for later use. ValidateAsync only checks that the login has a stored row.
 * CreateOfflineResponseAsync checks the password and returns a stored token with the name and
 * code. UpdateLocalStorageAsync inserts or updates the row from a server response and hashes the
 * password with PBKDF2. The _online flag links two calls on one instance: once
 * SaveToOfflineStoreAsync has run, a later UpdateLocalStorageAsync blanks RealToken instead of
 * copying the token into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer;
using DradaRex.LocalServer.Abstractions;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.DAL.Entities;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;
using DradaRex.Utils;

internal class AuthClient : IServerInteractionDescription<AuthCredentialsRequest,
    ApiResult<TokenWithEmployeeInfoResponse>>
{
    public AuthClient(MainDbContext context)
    {
        Database = context;
    }

    public MainDbContext Database { get; }

    public string Url => $"{MasterData.RootUrl}api/user/auth";

    public void PrepareRequestBeforeSend(AuthCredentialsRequest request)
    {
    }

    public string GetCashboxUniqueNumber(AuthCredentialsRequest request) => null;

    /// <summary>
    /// Starts false and is set only by SaveToOfflineStoreAsync. It is never reset, so it stays true
    /// for the rest of this instance's life.
    /// </summary>
    private bool _online = false;

    private const string PasswordHashPrefix = "pbkdf2$";
    private const int PasswordHashIterations = 100000;

    /// <summary>
    /// Produces "pbkdf2$&lt;base64 salt&gt;$&lt;base64 key&gt;" from a fresh 16-byte random salt
    /// and a 32-byte SHA-256 PBKDF2 key, so two hashes of the same password differ. A null password
    /// stays null.
    /// </summary>
    private static string HashPassword(string password)
    {
        if (password == null)
            return null;

        var salt = new byte[16];
        RandomNumberGenerator.Fill(salt);
        using var kdf = new Rfc2898DeriveBytes(password, salt, PasswordHashIterations, HashAlgorithmName.SHA256);
        return PasswordHashPrefix + Convert.ToBase64String(salt) + "$" + Convert.ToBase64String(kdf.GetBytes(32));
    }

    /// <summary>
    /// A stored value without the prefix, including null, is compared to the input by plain string
    /// equality. A hashed value is re-derived with its stored salt and stored key length, then
    /// compared in fixed time. A hash that does not split into exactly two parts fails, and
    /// Convert.FromBase64String throws FormatException on invalid base64.
    /// </summary>
    private static bool VerifyPassword(string stored, string password)
    {
        if (stored == null || !stored.StartsWith(PasswordHashPrefix, StringComparison.Ordinal))
            return stored == password;

        if (password == null)
            return false;

        var parts = stored.Substring(PasswordHashPrefix.Length).Split('$');
        if (parts.Length != 2)
            return false;

        var salt = Convert.FromBase64String(parts[0]);
        var expected = Convert.FromBase64String(parts[1]);
        using var kdf = new Rfc2898DeriveBytes(password, salt, PasswordHashIterations, HashAlgorithmName.SHA256);
        return CryptographicOperations.FixedTimeEquals(kdf.GetBytes(expected.Length), expected);
    }

    public async Task<ApiResult<TokenWithEmployeeInfoResponse>> ValidateAsync(AuthCredentialsRequest request)
    {
        var accountExists = await Database.Users.AnyAsync(x => x.UserName == request.Login);

        if (accountExists == false)
            return new ApiResult<TokenWithEmployeeInfoResponse>(ApiErrorCode.SomeError, "Ещё не было авторизации под этой учетной записью! Попробуйте переключить интернет-соединение!");

        return new ApiResult<TokenWithEmployeeInfoResponse>();
    }

    public async Task SaveToOfflineStoreAsync(AuthCredentialsRequest request,
        ApiResult<TokenWithEmployeeInfoResponse> response)
    {
        _online = true;
    }

    public async Task<ApiResult<TokenWithEmployeeInfoResponse>> CreateOfflineResponseAsync(AuthCredentialsRequest request)
    {
        var user = await Database.Users.SingleOrDefaultAsync(x => x.UserName == request.Login);

        if (user == null)
            return new ApiResult<TokenWithEmployeeInfoResponse>()
            {
                Errors = new List<ErrorItem>()
                {
                    new ErrorItem(ApiErrorCode.Unknown, "Локальная учетная запись не существует!")
                }
            };

        if (!VerifyPassword(user.Password, request.Password))
            return new ApiResult<TokenWithEmployeeInfoResponse>(ApiErrorCode.MustBeCorrectValue,
                "Пароль не совпадает!");
        
        // An empty RealToken, as written when _online was set, falls back to CurrentToken.
        var token = user.RealToken;
        if (string.IsNullOrEmpty(token))
            token = user.CurrentToken;

        return new ApiResult<TokenWithEmployeeInfoResponse>(new TokenWithEmployeeInfoResponse(token)
        {
            FullName = user.FullName,
            Code = user.Code
        });
    }

    public async Task UpdateLocalStorageAsync(AuthCredentialsRequest request, ApiResult<TokenWithEmployeeInfoResponse> response)
    {
        var user = await Database.Users.SingleOrDefaultAsync(x => x.UserName == request.Login);

        // A login seen for the first time gets a new row, which SaveChangesAsync below inserts.
        if (user == null)
            await Database.Users.AddAsync(user = new User { UserName = request.Login });

        if (_online)
        {
            user.RealToken = string.Empty;
        }
        else
        {
            // response.Data is used without a check, so this path needs a successful response that
            // carries data.
            user.RealToken = response.Data.Token;
        }

        user.CurrentToken = response.Data.Token;
        // The password is re-hashed with a new salt on every update, replacing any earlier stored
        // form.
        user.Password = HashPassword(request.Password);
        user.FullName = response.Data.FullName;
        user.Code = response.Data.Code;

        await Database.SaveChangesAsync();
    }

    public ApiResult ConvertBeforeReply(ApiResult<TokenWithEmployeeInfoResponse> response)
    {
        // Errors pass through unchanged; otherwise the reply keeps only the token and drops the
        // name and code.
        return response.HasError() ? response : new ApiResult<TokenResponse>(new TokenResponse(response.Data.Token));
    }

    public async Task<bool> MustBeRegisterOffline(AuthCredentialsRequest request) => false;
    public async Task<bool> HandleError(AuthCredentialsRequest request, ApiResult<TokenWithEmployeeInfoResponse> response) => false;

    public bool NeedPing() => false;
}
