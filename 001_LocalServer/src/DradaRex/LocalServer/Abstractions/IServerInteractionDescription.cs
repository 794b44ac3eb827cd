using System.Threading.Tasks;
using DradaRex.ServiceContracts;

namespace DradaRex.LocalServer.Abstractions
{
    /// <summary>
    /// Описание обмена с облаком для одного вида запроса: куда отправить, как проверить и зарегистрировать
    /// запрос в автономном режиме и как обновить локальную базу по ответу
    /// </summary>
    public interface IServerInteractionDescription<TRequest, TResponse> where TResponse : ApiResult
    {
        string Url { get; }

        string GetCashboxUniqueNumber(TRequest request);

        bool NeedPing();

        void PrepareRequestBeforeSend(TRequest request);

        Task<bool> MustBeRegisterOffline(TRequest request);

        Task<TResponse> ValidateAsync(TRequest request);

        Task<TResponse> CreateOfflineResponseAsync(TRequest request);

        Task SaveToOfflineStoreAsync(TRequest request, TResponse response);

        Task<bool> HandleError(TRequest request, TResponse response);

        Task UpdateLocalStorageAsync(TRequest request, TResponse response);

        ApiResult ConvertBeforeReply(TResponse response);
    }

    /// <summary>
    /// Проводит запрос через облако или автономный режим по его описанию
    /// </summary>
    public interface IMediator
    {
        Task<ApiResult> GetResponse<TRequest, TResponse>(IServerInteractionDescription<TRequest, TResponse> description, TRequest request) where TResponse : ApiResult;
    }
}
