using System;
using DradaRex.ServiceContracts.DTO.Fiscalization.Authenticate.Response;

namespace DradaRex.PrintModule.Core.Fiscalization
{
    /// <summary>Данные входа кассира, сохранённые в базе кассы</summary>
    internal interface IFsAuthenticationData
    {
        string Token { get; }

        string UserName { get; }

        string Password { get; }
    }

    internal interface IClosingSessionNotifier
    {
        void Start(TimeSpan dueTime, TimeSpan period);
    }

    /// <summary>
    /// Клиент облака фискализации для одного пути: обновление токена (вход) или уведомление о закрытии смены (с токеном в заголовке).
    /// </summary>
    internal class FiscalizationApiClient
    {
        /// <summary>Уведомление о скором закрытии смены</summary>
        public const string CloseSessionRoute = "/api/cashbox/closing-session";

        private readonly string route;
        private readonly TimeSpan timeout;

        public FiscalizationApiClient(string route, TimeSpan timeout)
        {
            this.route = route;
            this.timeout = timeout;
        }

        /// <summary>Ответ облака на вход (новый токен)</summary>
        public event EventHandler<ApiResponse<AuthenticateResponse>> RefreshAuthenticationTokenCompleteEvent;

        /// <summary>Облако ответило без токена</summary>
        public event EventHandler RefreshAuthenticationTokenErrorEvent;

        /// <summary>Вход: новый токен; ответ передаётся и подписчикам</summary>
        public ApiResponse<AuthenticateResponse> SendRequest(string json)
        {
            var response = CashboxService.Post<AuthenticateResponse>(route, json, timeout, null);
            if (!response.HasErrors() && string.IsNullOrEmpty(response.Data.Token))
            {
                var error = RefreshAuthenticationTokenErrorEvent;
                if (error != null) error(this, EventArgs.Empty);
                return response;
            }

            var complete = RefreshAuthenticationTokenCompleteEvent;
            if (complete != null) complete(this, response);
            return response;
        }

        /// <summary>Запрос от имени кассира; ошибка облака — исключение</summary>
        public ApiResponse<object> SendRequest(string json, string token)
        {
            var response = CashboxService.Post<object>(route, json, timeout, token);
            if (response.HasErrors())
                throw new ApiException(DradaRex.Utils.CollectionHelper.Join(response.Errors, "; "), response.Errors[0].Code);
            return response;
        }
    }
}
