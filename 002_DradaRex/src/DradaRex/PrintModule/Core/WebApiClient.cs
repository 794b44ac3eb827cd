using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.DAL.Dto;
using DradaRex.Resources;
using System.Text;
using System.Threading;

namespace DradaRex.PrintModule.Core
{
	/// <summary>
	/// Представляет методы для запросов к API сервера
	/// Из-за того, что запросы не асинхронные,
	/// имеет смысл создавать экземпляр отдельно в каждом потоке
	/// </summary>
    internal sealed partial class WebApiClient : IDisposable
    {
        #region Fields

	    private readonly string _baseUrl;
		private readonly CultureInfo _curCulture;
		private readonly ProxyConfiguration _proxyConfiguration;
		private readonly JsonSerializerSettings _serializerSettings;
		private readonly IContractResolver _originalResolver;

		#endregion


		#region Events

		/// <summary>
		/// Событие возникает при получении от сервера ответа на авторизацию быстрой продажи
		/// </summary>
        public event LicenseExpiredEventHandler LicenseExpired;

        /// <summary>
        /// Событие возникает при необходимости отображения диалога лицензии
        /// </summary>
        public event EventHandler RequireActivateLicenseDialog;

        #endregion

		#region Constructors

		static WebApiClient()
		{
			// Журналирует ошибки проверки сертификата сервера
			ServicePointManager.ServerCertificateValidationCallback += (api, certificate, chain, sslPolicyErrors) =>
			{
				if (sslPolicyErrors != SslPolicyErrors.None)
				{
					DradaRexLogger.Debug(@"Callback to validate remote certificate (access for server failed)", sslPolicyErrors);

					for (int i = 0; i < chain.ChainStatus.Length; i++)
					{
						var chainStatus = chain.ChainStatus[i];
						DradaRexLogger.Debug(@"Chain[{0}]: {1}, {2}", i, chainStatus.Status, chainStatus.StatusInformation);
					}
				}

				return sslPolicyErrors == SslPolicyErrors.None;
			};
		}

		public WebApiClient(string baseUrl, ProxyConfiguration proxyConfiguration)
	    {
		    _baseUrl = baseUrl;
		    _proxyConfiguration = proxyConfiguration;
			DradaRexLogger.Debug("Creation of api client with base url = " + baseUrl);

			_serializerSettings = new JsonSerializerSettings
			{
				DateFormatString = Consts.DateTimeJsonFormat,
				Culture = new CultureInfo("en-US")
			};

			_originalResolver = new CustomContractResolver();

			_curCulture = Thread.CurrentThread.CurrentUICulture;
		}

		#endregion


		#region Public methods

		/// <summary>
		/// Авторизовывает смену быстрой продажи и получает номер чека
		/// </summary>
		/// <returns>Результат авторизации чека</returns>
		public OperationResult<FastSaleResult> AuthorizeFastSale(string model)
	    {
			var result = PostRequestAndErrorHandling<FastSaleResult>(Consts.ApiFastSaleRelativeUrl, model, TimeSpan.FromSeconds(7d), httpHeaders: new Dictionary<string, string> { { "Goal", RequestGoals.CheckNumberNew } });

		    if (LicenseExpired != null)
		    {
			    LicenseExpired(this, result);
		    }

		    return result;
	    }

	    public OperationResult<ServerStatusResult> ServerStatus(string model)
	    {
		    return PostRequestAndErrorHandling<ServerStatusResult>(Consts.ApiServerRelativeUrl, model, TimeSpan.FromSeconds(7d));
	    }

		/// <summary>
		/// Закрывает смену
		/// </summary>
		/// <returns>Json результата печати</returns>
		public OperationResult<CloseShiftResult> CloseShift(string model) => PostRequestAndErrorHandling<CloseShiftResult>(Consts.ApiCloseShiftRelativeUrl, model, TimeSpan.FromSeconds(7d));

		/// <summary>
		/// Открывает смену
		/// </summary>
		/// <returns>Json результата печати</returns>
		public OperationResult<PrintResult> OpenShift(string model) =>
			PostRequestAndErrorHandling<PrintResult>(Consts.ApiOpenShiftRelativeUrl, model, TimeSpan.FromSeconds(10d));

		/// <summary>
		/// Подтверждает чек
		/// </summary>
		/// <returns>Json результата печати</returns>
		public OperationResult<PrintResult> ConfirmCheck(string model) => PostRequestAndErrorHandling<PrintResult>(Consts.ApiConfirmFastSaleRelativeUrl, model, TimeSpan.FromSeconds(10d));


        /// <summary>
        /// Открывает денежный ящик
        /// </summary>
        /// <returns>Json результата печати</returns>
        public OperationResult<OpenDrawerResult> OpenDrawer(string model) => PostRequestAndErrorHandling<OpenDrawerResult>(Consts.ApiOpenDrawerRelativeUrl, model, TimeSpan.FromSeconds(10d));

	    public OperationResult<GetVatValuesResult> GetVatValueDtos(string json)
	    {
		    return PostRequestAndErrorHandling<GetVatValuesResult>(Consts.ApiGetVatValuesRelativeUrl, json, TimeSpan.FromSeconds(20d));
	    }

		/// <summary>
		/// Отправляет результат печати с переданным в заголовке токеном
		/// </summary>
		public OperationResult<bool> SendPrintResult(string model, string token)
		{
			return PostRequestAndErrorHandling<bool>(Consts.ApiPrintResultRelativeUrl, model, TimeSpan.FromSeconds(20d), httpHeaders: new Dictionary<string, string> { { Consts.TokenHeaderName, token } });
		}

		#endregion


		#region Private methods

		/// <summary>
		/// Выполняет запрос и обработку ошибки. При ошибке бросается <see cref="WebApiClientException"/>
		/// </summary>
		/// <typeparam name="TResult">Тип результата запроса</typeparam>
		/// <param name="url">Относительный url</param>
		/// <param name="jsonSerializedModel">Json сериализованный запрос</param>
		/// <param name="timeout">Таймаут запроса</param>
		/// <param name="httpHeaders">Параметры заголовка запроса</param>
		/// <returns>Результат запроса</returns>
		private OperationResult<TResult> PostRequestAndErrorHandling<TResult>(string url, string jsonSerializedModel, TimeSpan timeout, Dictionary<string, string> httpHeaders = null)
		{
		    DradaRexLogger.Debug("PostRequestAndErrorHandling with relative url: {0}, jsonSerializedModel: {1}", url, jsonSerializedModel);

			string responseJson = PostToApiWebClient(
			    url, jsonSerializedModel, httpHeaders ?? new Dictionary<string, string>(), timeout);

			const int maxLength = 2 * 1024;
			bool isLogFull = responseJson.Length <= maxLength;

			if (isLogFull)
			{
				DradaRexLogger.Debug("Result from {0}: {1}", url, responseJson);
			}
			else
			{
				var tmpResult = JsonConvert.DeserializeObject<OperationResult<TResult>>(responseJson, _serializerSettings);
				var originalContractResolver = _serializerSettings.ContractResolver;
				_serializerSettings.ContractResolver = _originalResolver;
				DradaRexLogger.Debug("Result from {0}: {1}", url, JsonConvert.SerializeObject(tmpResult, _serializerSettings));
				_serializerSettings.ContractResolver = originalContractResolver;
			}

			var result = JsonConvert.DeserializeObject<OperationResult<TResult>>(responseJson, _serializerSettings);
			if (!result.IsError())
			    return result;

			if (result.HasError(ApiErrorCode.EmptyApiKey) || result.HasError(ApiErrorCode.InvalidApiKey))
			    return result;

			if (result.HasError(ApiErrorCode.LicenseExpired) && RequireActivateLicenseDialog != null)
			{
				RequireActivateLicenseDialog(this, null);
			}

			throw new WebApiClientException(result.Errors.First());
	    }

		/// <summary>
		/// Слать запрос на url с данными model
		/// </summary>
		/// <param name="url">Относительный url</param>
		/// <param name="jsonSerializedModel">Json сериализованный запрос</param>
		/// <param name="httpHeaders">Параметры заголовка запроса</param>
		/// <param name="timeout">Таймаут запроса</param>
		/// <returns>Результат запроса</returns>
		private string PostToApiWebClient(string url, string jsonSerializedModel, Dictionary<string, string> httpHeaders, TimeSpan timeout)
		{
			try
			{
				using (var  webClient = GetWebClient(timeout))
				{
					var encoding = webClient.Encoding;

					webClient.Headers.Set(HttpRequestHeader.ContentType, "application/json;charset=utf-8");
					webClient.Headers.Set(HttpRequestHeader.ContentEncoding, encoding.BodyName);
					webClient.Headers.Set("UniqueClientId", UniqueId.Get(Consts.IdBlockName));
					webClient.Headers.Set("Type", UniqueId.Get());
					webClient.Headers.Add(HttpRequestHeader.Cookie, Consts.CultureNameCookieName + _curCulture.Name);

					foreach (var header in httpHeaders)
					{
						webClient.Headers.Set(header.Key, header.Value);
					}

					return webClient.UploadString(url, HttpRequest.Post, jsonSerializedModel);
				}
			}
			catch (WebException webEx)
			{
				throw new WebApiClientException(String.Format(DradaRexStrings.ApiException_WebException, webEx.Status) + webEx.Message,
															ApiErrorCode.None, webEx);
			}
			catch (TimeoutException timeoutEx)
			{
				throw new WebApiClientException(timeoutEx);
			}
			catch (Exception ex)
			{
				throw new WebApiClientException(ex);
			}
		}

		/// <summary>
		/// Проверяет доступность сервера
		/// </summary>
		/// <param name="timeout">Таймаут запроса</param>
		/// <returns>true - сервер доступен, иначе - false</returns>
		public bool CheckUrlAvailability(TimeSpan timeout)
		{
			try
			{
				using (var webClient = GetWebClient(timeout))
				{
					webClient.DownloadString("api/ping");

					return true;
				}
			}
			catch (Exception ex)
			{
				DradaRexLogger.Error(ex);
				return false;
			}
		}

	    private WebClient GetWebClient(TimeSpan timeout)
	    {
		    var webClient = new DoNotKeepAliveWebClient { BaseAddress = _baseUrl, Encoding = Encoding.UTF8, RequestTimeout = timeout };

		    if (_proxyConfiguration.Enabled)
		    {
				webClient.Proxy = new WebProxy
				                  {
					                  Address = new Uri(_proxyConfiguration.Address),
					                  Credentials = new NetworkCredential(_proxyConfiguration.UserName, _proxyConfiguration.Password)
				                  };
		    }

		    return webClient;
	    }

	    #endregion

		#region IDisposable members

		public void Dispose()
		{
		}

		#endregion
    }
}
