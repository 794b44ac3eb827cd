/*
 * Sends cashbox cloud requests as HTTP POST and parses the JSON responses. Each public call posts
 * the caller's JSON, wrapped in an envelope with a fresh RequestId, to an ApiRoutes path. The two
 * ticket calls use the timeouts given to the constructor; the others fall back to the network
 * timeout from settings, or 30 seconds. CreateClient rebuilds the web client from current settings
 * for each request, so host and proxy changes apply to the next call. Network failures become
 * ApiException, and a missing body or Data is replaced so a returned response has a non-null Data.
 */
using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Services;
using DradaRex.PrintModule.ServiceContracts;
using DradaRex.ServiceContracts.Cashbox;
using DradaRex.ServiceContracts.Cashbox.Offline;
using DradaRex.ServiceContracts.Cashbox.Tickets;

namespace DradaRex.PrintModule
{
    /// <summary>
    /// Запросы клиента облака кассы: POST JSON {RequestId, Data} на адрес облака из настроек (ApplicationSettings.Hosts, прокси, таймаут сети).
    /// Без связи бросает <see cref="ApiException"/> с источником <see cref="ApiExceptionErrorSourceType.Wcf"/>; ошибки облака приходят в ответе.
    /// </summary>
    internal class CashboxService
    {
        /// <summary>
        /// SellUserTicket uses this timeout and SellTicket uses sellTicketTimeout, though both post
        /// to the same route with different response types.
        /// </summary>
        private readonly TimeSpan ticketTimeout;
        private readonly TimeSpan sellTicketTimeout;

        public CashboxService(TimeSpan ticketTimeout, TimeSpan sellTicketTimeout)
        {
            this.ticketTimeout = ticketTimeout;
            this.sellTicketTimeout = sellTicketTimeout;
        }

        public ApiResponse<LoginResponse> LogIn(string requestData)
        {
            return Post<LoginResponse>(ApiRoutes.Authorize, requestData, null);
        }

        public ApiResponse<GetInformationResponse> GetInformation(string requestData)
        {
            return Post<GetInformationResponse>(ApiRoutes.GetCashboxState, requestData, null);
        }

        public ApiResponse<SellTicketResponse> SellTicket(string requestData)
        {
            return Post<SellTicketResponse>(ApiRoutes.TrTiTicket, requestData, sellTicketTimeout);
        }

        public ApiResponse<TicketResponse> SellUserTicket(string requestData)
        {
            return Post<TicketResponse>(ApiRoutes.TrTiTicket, requestData, ticketTimeout);
        }

        public ApiResponse<ReportResponse> XReport(string requestData)
        {
            return Post<ReportResponse>(ApiRoutes.PrintXExtended, requestData, null);
        }

        public ApiResponse<ReportResponse> ZReport(string requestData)
        {
            return Post<ReportResponse>(ApiRoutes.PrintZExtended, requestData, null);
        }

        /// <summary>Облако отвечает на пинг за данное время</summary>
        public bool IsConnectionAvailable(TimeSpan timeout)
        {
            // Any WebException, including a timeout, counts as unavailable; other exceptions
            // propagate to the caller.
            try
            {
                using (var client = CreateClient(timeout))
                    client.DownloadString(ApiRoutes.Ping);
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        /// <summary>Отправляет JSON запроса в облако и читает ответ</summary>
        public static ApiResponse<T> Post<T>(string route, string requestData, TimeSpan? timeout, string token = null) where T : class, new()
        {
            string json;
            try
            {
                using (var client = CreateClient(timeout))
                {
                    client.Headers.Set(HttpRequestHeader.ContentType, "application/json;charset=utf-8");
                    if (token != null)
                        client.Headers.Set(Core.Consts.TokenHeaderName, token);
                    // requestData is spliced in as raw text and must already be valid JSON:
                    // {"A":1} becomes {"RequestId":"…","Data":{"A":1}}.
                    json = client.UploadString(route, "POST", "{\"RequestId\":\"" + Guid.NewGuid() + "\",\"Data\":" + requestData + "}");
                }
            }
            catch (WebException e)
            {
                // Source Wcf with ServiceUnavailable lets callers tell a failed connection from an
                // error the cloud returned in its response.
                throw new ApiException("Облако недоступно: " + e.Message, ApiErrorCode.ServiceUnavailable, ApiExceptionErrorSourceType.Wcf, e);
            }

            // An empty or "null" body deserializes to null and is replaced by an UnknownError
            // response.
            var response = JsonConvert.DeserializeObject<ApiResponse<T>>(json) ?? new ApiResponse<T>(ApiErrorCode.UnknownError, "Пустой ответ облака");
            // A new T is filled in so callers can read Data without a null check, even when the
            // cloud reported an error.
            if (response.Data == null)
                response.Data = new T();
            return response;
        }

        private static TimeoutWebClient CreateClient(TimeSpan? timeout)
        {
            ApplicationSettings settings = SettingsManagerAccessor.CurrentManager.ykqwjp();
            // Only the first host is used. When no timeout is given, a NetworkTimeout of zero or
            // less falls back to 30000 ms.
            var client = new TimeoutWebClient { BaseAddress = settings.Hosts[0], Encoding = Encoding.UTF8, Timeout = timeout ?? TimeSpan.FromMilliseconds(settings.NetworkTimeout > 0 ? settings.NetworkTimeout : 30000) };
            ProxyConfiguration proxy = settings.Proxy;
            // The proxy address must parse as a Uri, or the Uri constructor throws before any
            // request is sent.
            if (proxy.Enabled)
                client.Proxy = new WebProxy { Address = new Uri(proxy.Address), Credentials = new NetworkCredential(proxy.UserName, proxy.Password) };
            return client;
        }
    }
}
