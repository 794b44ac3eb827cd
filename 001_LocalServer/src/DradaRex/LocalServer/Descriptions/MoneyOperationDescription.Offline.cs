/*
 * Offline branch of the money-operation description. It builds the deposit or withdrawal response
 * from the stored cashbox state and writes nothing to the database.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer.Extensions;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.LocalServer.Descriptions
{
    partial class MoneyOperationDescription
    {
        /// <summary>
        /// Ответ на внесение/изъятие без связи: Sum - наличные в кассе после операции
        /// </summary>
        public override async Task<ApiResult<MoneyOperationResponse>> CreateOfflineResponseAsync(MoneyOperationRequest request)
        {
            // SingleAsync throws if no state, or more than one, belongs to the requested cashbox
            // number.
            var cashboxState = await Db.CashboxStates.Include(x => x.Cashbox)
                .SingleAsync(x => x.Cashbox.UniqueNumber == request.CashboxUniqueNumber);
            var now = DateTime.Now;
            // Withdrawal subtracts and every other type adds. With 1000 in the cashbox, a
            // withdrawal of 300 gives Sum 700 and a deposit of 300 gives 1300.
            var sign = request.OperationType == MoneyPlacementTypeEnum.Withdrawal ? -1 : 1;

            return new ApiResult<MoneyOperationResponse>(new MoneyOperationResponse
            {
                Cashbox = cashboxState.Cashbox.ToCashboxInfo(),
                DateTime = request.OfflineDate ?? now,
                Sum = (decimal)cashboxState.SumInCashbox + sign * request.Sum,
                StartOfflineMode = cashboxState.OfflineModeStart ?? now,
                OfflineMode = true,
                CashboxOfflineMode = true
            });
        }
    }
}
