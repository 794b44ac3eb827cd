using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Services;
using DradaRex.PrintModule.ServiceContracts;
using Newtonsoft.Json;

namespace DradaRex.PrintModule.Window
{
    /// <summary>Запрос проверки логина и пароля кассы.</summary>
    internal class TestClientSettingsRequest
    {
        public string Login { get; set; }
        public string Password { get; set; }
    }

    /// <summary>Токен, выданный по логину и паролю.</summary>
    internal class TestClientSettingsResponse
    {
        public string Token { get; set; }
    }

    /// <summary>Запрос проверки уникального номера кассы для пользователя с токеном.</summary>
    internal class CheckCashboxNumberRequest
    {
        public string Token { get; set; }
        public string CashboxUniqueNumber { get; set; }
    }

    /// <summary>Запрос к облаку в конверте с идентификатором запроса.</summary>
    internal class RequestWrapper<T>
    {
        public Guid RequestId { get; set; }
        public T Data { get; set; }
    }

    internal static class RequestWrapper
    {
        public static RequestWrapper<T> Wrap<T>(T request) => new RequestWrapper<T> { RequestId = Guid.NewGuid(), Data = request };
    }

    /// <summary>Ошибка из ответа облака.</summary>
    internal class ServiceError
    {
        public int Code { get; set; }
        public string Text { get; set; }

        public override string ToString() => Text;
    }

    /// <summary>Ответ облака: данные или ошибки.</summary>
    internal class ServiceResponse<T>
    {
        public T Data { get; set; }
        public List<ServiceError> Errors { get; set; } = new List<ServiceError>();

        public bool HasErrorIssues() => Errors != null && Errors.Any();
    }

    /// <summary>Ошибка сети при обращении к облаку.</summary>
    internal class NetworkErrorException : Exception
    {
        public NetworkErrorException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>Проверка учётных данных и номера кассы в облаке из окна настроек.</summary>
    internal class NetworkingService
    {
        private readonly string host;
        private readonly ProxyConfiguration proxy;

        public NetworkingService(string host, ProxyConfiguration proxy)
        {
            this.host = host;
            this.proxy = proxy;
        }

        /// <summary>Логин и пароль кассы; null, если сервер недоступен.</summary>
        public ServiceResponse<TestClientSettingsResponse> TestClientSettings(RequestWrapper<TestClientSettingsRequest> request) =>
            Post<TestClientSettingsResponse>(ApiRoutes.Authorize, request);

        /// <summary>Номер кассы для пользователя с токеном; null, если сервер недоступен.</summary>
        public ServiceResponse<object> CheckCashboxNumber(RequestWrapper<CheckCashboxNumberRequest> request) =>
            Post<object>(ApiRoutes.GetCashboxState, request);

        private ServiceResponse<T> Post<T>(string route, object request)
        {
            using (var client = new TimeoutWebClient { BaseAddress = host, Encoding = Encoding.UTF8 })
            {
                client.Timeout = TimeSpan.FromMilliseconds(SettingsManagerAccessor.CurrentManager.ykqwjp().NetworkTimeout);
                if (proxy.Enabled)
                {
                    client.Proxy = new WebProxy(proxy.Address);
                    if (!string.IsNullOrEmpty(proxy.UserName))
                        client.Proxy.Credentials = new NetworkCredential(proxy.UserName, proxy.Password);
                }
                client.Headers.Set(HttpRequestHeader.ContentType, "application/json");
                try
                {
                    var answer = client.UploadString(route.TrimStart('/'), "POST", JsonConvert.SerializeObject(request));
                    return JsonConvert.DeserializeObject<ServiceResponse<T>>(answer);
                }
                catch (WebException exception) when (exception.Response == null)
                {
                    AppLog.nwbhey(exception);
                    return null;
                }
                catch (WebException exception)
                {
                    AppLog.nwbhey(exception);
                    throw new NetworkErrorException(exception.Message, exception);
                }
            }
        }
    }

    /// <summary>Проверенные учётные данные касс: передаются запущенной кассе.</summary>
    internal static class CashboxTokenStorage
    {
        private static readonly Dictionary<string, string> tokens = new Dictionary<string, string>();

        public static void Save(string cashboxUniqueNumber, string login, string password, string token)
        {
            lock (tokens)
                tokens[cashboxUniqueNumber] = token;
            DradaRex.PrintModule.Core.DradaRexContainer.UpdateCredentials(cashboxUniqueNumber, login, password, token);
        }

        public static string GetToken(string cashboxUniqueNumber)
        {
            lock (tokens)
                return tokens.TryGetValue(cashboxUniqueNumber, out var token) ? token : null;
        }
    }
}
