/*
 * Abstract base for descriptions of token-bearing cashbox requests. It holds the database context
 * that derived descriptions query and update. It supplies defaults for the optional steps: ping
 * first, never force offline registration, report errors as unhandled, and return the response
 * unchanged. The remaining steps stay abstract. Protected helpers check the 72-hour offline limit
 * and find or store executed operations in LastOperations.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using DradaRex.LocalServer.Abstractions;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.DAL.Entities;
using DradaRex.ServiceContracts;

namespace DradaRex.LocalServer.Descriptions
{
    /// <summary>
    /// Основа описаний запросов пользователя с токеном к кассе
    /// </summary>
    public abstract class AuthorizedInteractionDescription<TRequest, TResponse> : IServerInteractionDescription<TRequest, TResponse>
        where TResponse : ApiResult
    {
        /// <summary>
        /// Предельная длительность автономного режима
        /// </summary>
        private static readonly TimeSpan OfflineThreshold = TimeSpan.FromHours(72);

        protected AuthorizedInteractionDescription(MainDbContext db)
        {
            Db = db;
        }

        public MainDbContext Db { get; }

        public abstract string Url { get; }

        public abstract string GetCashboxUniqueNumber(TRequest request);

        public virtual bool NeedPing() => true;

        public abstract void PrepareRequestBeforeSend(TRequest request);

        public virtual Task<bool> MustBeRegisterOffline(TRequest request) => Task.FromResult(false);

        public abstract Task<TResponse> ValidateAsync(TRequest request);

        public abstract Task<TResponse> CreateOfflineResponseAsync(TRequest request);

        public abstract Task SaveToOfflineStoreAsync(TRequest request, TResponse response);

        public virtual Task<bool> HandleError(TRequest request, TResponse response) => Task.FromResult(false);

        public abstract Task UpdateLocalStorageAsync(TRequest request, TResponse response);

        public virtual ApiResult ConvertBeforeReply(TResponse response) => response;

        /// <summary>
        /// Автономный режим длится дольше допустимого (72 часа)
        /// </summary>
        protected bool OfflinePeriodMoreThanThreshold(DateTime? offlineModeStart)
        {
            // A null start means no offline period is recorded, so the result is false. Example: a
            // start 73 hours before DateTime.Now gives 73 h > 72 h, so the result is true; exactly
            // 72 hours is not more and gives false.
            return offlineModeStart.HasValue && DateTime.Now - offlineModeStart.Value > OfflineThreshold;
        }

        protected Task<LastOperation> FindLastOperationAsync(long cashboxId, RequestType type, string externalId)
        {
            // All three of cashbox, type and external id must match. The result is null when
            // nothing matches; if several rows match, the first one returned is used.
            return Db.LastOperations.FirstOrDefaultAsync(x => x.Cashbox.Id == cashboxId && x.Type == type && x.ExternalId == externalId);
        }

        /// <summary>
        /// Сохраняет выполненную операцию (запрос с токеном и ответ) с текущим временем
        /// </summary>
        protected async Task SaveLastOperationAsync(TRequest request, TResponse response, Cashbox cashbox, RequestType type, string externalId)
        {
            Db.LastOperations.Add(new LastOperation
            {
                Cashbox = cashbox,
                Type = type,
                ExternalId = externalId,
                Date = DateTime.Now,
                Request = JsonConvert.SerializeObject(request),
                Response = JsonConvert.SerializeObject(response)
            });
            // SaveChangesAsync commits every change tracked on this context, not only the new
            // LastOperation. Changes made earlier by the caller on the same Db are saved here too.
            await Db.SaveChangesAsync();
        }
    }
}
