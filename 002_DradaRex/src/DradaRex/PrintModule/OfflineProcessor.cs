/*
 * Answers cashbox API requests while the cloud is unreachable by handing them to the offline
 * client logic. It reshapes that logic's responses into the types the caller expects, and fills
 * cashbox information and report requisites from local storage. OfflineQueue counts the queued
 * documents, and the processor logs that count after each ticket. The processor also passes itself
 * to the logic as its log sink, so that logic's messages reach the logger tagged with the fiscal
 * number.
 */
using System;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Logic;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems;
using DradaRex.ServiceContracts.Cashbox;
using DradaRex.ServiceContracts.Cashbox.Offline;
using DradaRex.ServiceContracts.Cashbox.Tickets;
using DradaRex.Utils;

namespace DradaRex.PrintModule
{
    /// <summary>
    /// Ответы клиента облака без связи: передаёт запрос локальной логике (<see cref="OfflineClientLogic"/>),
    /// которая проверяет вход по базе кассы и кладёт документы в очередь базы кассы.
    /// </summary>
    internal class OfflineProcessor : IAppLogsLogic
    {
        private readonly DataStorage storage;
        private readonly OfflineQueue queue;
        private readonly OfflineClientLogic logic;

        public OfflineProcessor(ClientContext context, SessionState session, OfflineQueue queue, DeviceSettings deviceSettings)
        {
            storage = context.Storage;
            this.queue = queue;
            // Mode is read through a delegate, so the settings see later changes to the session
            // mode rather than the mode at construction.
            var settings = new ClientSettings(deviceSettings, () => session.Mode);
            logic = new OfflineClientLogic(new DIFactory { DaoFactory = storage }, settings, session, this);
        }

        public ApiResponse<LoginResponse> Process(LoginRequest request, string requestData)
        {
            return Copy(logic.Authorize(request, requestData), x => (LoginResponse)x);
        }

        /// <summary>Сведения о кассе из её базы</summary>
        public ApiResponse<GetInformationResponse> Process(GetInformationRequest request, string requestData)
        {
            var cashbox = storage.DeviceSettings.Cashbox;
            // The reported state is Offline regardless of the mode stored in the session.
            return new ApiResponse<GetInformationResponse>(new GetInformationResponse {
                OfflineSupportMode = cashbox.OfflineSupportMode,
                OfdProtocolVersion = cashbox.OfdProtocolVersion,
                CurrentState = new CashboxCurrentState { WorkMode = WorkModeEnum.Offline }
            });
        }

        public ApiResponse<TicketResponse> Process(TicketRequest request, string requestData)
        {
            var response = Copy(logic.PayTicket(request, requestData), x => (TicketResponse)x);
            // The count is read after PayTicket returns, so it reflects whatever that call added
            // to the queue.
            Write(string.Format("В очереди без связи: {0}", queue.Count));
            return response;
        }

        public ApiResponse<SellTicketResponse> Process(SellTicketRequest request, string requestData)
        {
            // The sell request goes through the ticket path, and five fields are then copied into
            // a SellTicketResponse. Errors are kept, and a null ticket result gives null data.
            return Copy(Process((TicketRequest)request, requestData), x => new SellTicketResponse {
                CheckNumber = x.CheckNumber, OfflineNumber = x.OfflineNumber, DateTime = x.DateTime, ShiftNumber = x.ShiftNumber, StartOfflineMode = x.StartOfflineMode
            });
        }

        public ApiResponse<ReportResponse> Process(XReportRequest request, string requestData)
        {
            return Copy(logic.CreateXReport(request, requestData), Requisites);
        }

        public ApiResponse<ReportResponse> Process(ZReportRequest request, string requestData)
        {
            return Copy(logic.CreateZReport(request, requestData), Requisites);
        }

        /// <summary>Реквизиты отчёта без связи из сведений облака о кассе: налогоплательщик, номера кассы</summary>
        private ReportResponse Requisites(ReportResponse report)
        {
            var information = storage.Connection.Information;
            // The serial number is filled even when no cloud information is stored; the other
            // three requisites are filled only when it is.
            report.CashboxSN = storage.FiscalNumber;
            if (information == null) return report;
            report.TaxPayerIN = information.TaxPayerIN.ToString();
            report.CashboxRN = information.RegistrationNumber;
            report.CashboxIN = information.IdentityNumber;
            return report;
        }

        public void Write(string message)
        {
            Logger.Info("[{0}] {1}", storage.FiscalNumber, message);
        }

        /// <summary>
        /// Errors carry over unchanged, and the converter runs only on non-null data. For example,
        /// a failed login with null data returns null without attempting the cast.
        /// </summary>
        private static ApiResponse<T> Copy<TSource, T>(ApiResponse<TSource> source, Func<TSource, T> data) where TSource : class
        {
            return new ApiResponse<T> { Data = source.Data == null ? default(T) : data(source.Data), Errors = source.Errors };
        }
    }

    /// <summary>Очередь операций без связи в базе кассы</summary>
    internal class OfflineQueue
    {
        private readonly DataStorage storage;

        public OfflineQueue(DataStorage storage)
        {
            this.storage = storage;
        }

        /// <summary>Чеков, движений наличных и отчётов в очереди</summary>
        public int Count
        {
            get
            {
                // Four separate queries, one per item kind, so money placements count alongside
                // tickets and X and Z reports.
                return storage.Query<TicketQueueItem>().Count() + storage.Query<MoneyPlacementQueueItem>().Count()
                    + storage.Query<XReportQueueItem>().Count() + storage.Query<ZReportQueueItem>().Count();
            }
        }
    }
}
