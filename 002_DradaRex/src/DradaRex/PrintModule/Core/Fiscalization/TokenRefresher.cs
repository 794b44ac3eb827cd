using System;
using System.Threading;
using JWT;
using JWT.Algorithms;
using JWT.Builder;
using JWT.Exceptions;
using Newtonsoft.Json;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Fiscalization.Managers;
using DradaRex.PrintModule.Core.Utils;
using DradaRex.ServiceContracts.DTO;
using DradaRex.ServiceContracts.DTO.Fiscalization.Authenticate.Request;
using DradaRex.ServiceContracts.DTO.Fiscalization.Authenticate.Response;
using DradaRex.Utils.Logging;

namespace DradaRex.PrintModule.Core.Fiscalization
{
	internal class TokenRefresher : IDisposable
	{
		private readonly FiscalizationApiClient client;
		private readonly AuthenticateRequest authenticateRequest;
		private readonly AuthenticationDataStorage authenticationData;

		private Timer refreshTimer;

		public TokenRefresher(FiscalizationApiClient apiClient, AuthenticateRequest request, AuthenticationDataStorage authData)
		{
			client = apiClient;
			authenticateRequest = request;
			authenticationData = authData;

			client.RefreshAuthenticationTokenCompleteEvent += OnTokenRefreshed;
			client.RefreshAuthenticationTokenErrorEvent += OnTokenRefreshFailed;
		}

		public void StartTokenRefresh(string token)
		{
			refreshTimer?.Dispose();

			var epoch = JWT.UnixEpoch.GetSecondsSince(DateTimeOffset.UtcNow);

			TimeSpan time = TimeSpan.FromMinutes(5);
			try
			{
				var tokenObject = JwtBuilder.Create()
					.WithAlgorithm(new HMACSHA256Algorithm()).DoNotVerifySignature().WithJsonSerializer(new JWT.Serializers.JsonNetSerializer())
					.Decode<JwtToken>(token);

				var expSpan = TimeSpan.FromSeconds(tokenObject.Exp - epoch);
				time = expSpan - TimeSpan.FromHours(1);

				NLogLoggingService.Debug($"StartTokenRefresh: {DateTimeOffset.UtcNow} - {epoch} - {tokenObject.Exp} - {expSpan}");

				if (time < TimeSpan.Zero)
				{
					time = TimeSpan.FromMinutes(1);
				}
			}
			catch (InvalidTokenPartsException)
			{
				NLogLoggingService.Error("StartTokenRefresh: invalid token");
			}

			NLogLoggingService.Info($"New TokenRefreshment time: {time}");
			refreshTimer = new Timer(RefreshToken, null, time, TimeSpan.FromMinutes(5));

			SaveToken(token);
		}

		private void RefreshToken(object state)
		{
			NLogLoggingService.Info($"Updating authentication TokenRefreshment...");

			try
			{
				var tokenUpdResult = client.SendRequest(JsonConvert.SerializeObject(authenticateRequest));
				if (!tokenUpdResult.HasErrors())
				{
					NLogLoggingService.Info($"Authentication TokenRefreshment updated");

					return;
				}

				NLogLoggingService.Error($"unable to update Authentication TokenRefreshment");
			}
			catch (Exception e)
			{
				NLogLoggingService.Error($"unable to update Authentication TokenRefreshment - {e.Message}");
			}
		}

		private void SaveToken(string token)
		{
			if (authenticationData.Token != token)
			{
				authenticationData.SaveUser(authenticateRequest.Login, authenticateRequest.Password, token);
			}
		}

		public void Dispose()
		{
			refreshTimer?.Dispose();
		}

		private void OnTokenRefreshed(object sender, ApiResponse<AuthenticateResponse> response)
		{
            //Если ответ с ошибкой
			if (response.HasErrors())
			{
                 //Проверили что ошибка связанная с неверным токеном
				if (response.HasErrors(ApiErrorCode.UnauthorizedOperation))
				{
					RefreshToken(null);
				}

				return;
			}

            //Успешно обновили токен - обновляем
			StartTokenRefresh(response.Data.Token);
		}

		private void OnTokenRefreshFailed(object sender, EventArgs e)
		{
			RefreshToken(null);
		}
	}
}
