using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems.Base;
using DradaRex.ServiceContracts.Requests;
using DradaRex.ServiceContracts.Responses;
using DradaRex.Utils.Extensions;
using DradaRex.Utils.Logging;

namespace DradaRex.PrintModule.Core
{
    internal partial class OfflineChecksSender : IOfflineChecksSender, IDisposable
    {
        private readonly OfflineApplicationContext m_offlineCtx;
        private readonly ApplicationContext m_parentCtx;
        private readonly OfflineOperationsRepository m_repository;
        private readonly DradaRexWebApiClient m_webApiClient;

        private readonly object m_senderLock = new object();
        private Timer m_sender;
        private TimeSpan m_senderTick;
        private Timer m_singleBatchSender;
        private readonly JsonSerializerSettings m_jsonSettings;
        private const int BATCH_SIZE = 50;

        public OfflineChecksSender(
            ApplicationContext parentCtx,
            OfflineApplicationContext offlineCtx,
            OfflineOperationsRepository repository,
            DradaRexWebApiClient webApiClient)
        {
            m_parentCtx = parentCtx;
            m_offlineCtx = offlineCtx;
            m_repository = repository;
            m_webApiClient = webApiClient;
            m_jsonSettings = new JsonSerializerSettings {
                DateFormatString = "yyyy-MM-ddTHH:mm:ss.fffZ",
                Culture = new CultureInfo("en-US"),
                NullValueHandling = NullValueHandling.Ignore,
            };
        }

        public void Dispose()
        {
            m_sender?.Dispose();
            m_singleBatchSender?.Dispose();
        }

        public void AutomaticSender(
            TimeSpan dueTime,
            TimeSpan period)
        {
            if(m_sender != null)
                throw new InvalidStateException("Offline operations are already sending");
            Logger.WriteLog("Starting disposable order");
            m_senderTick = period;
            m_sender = new Timer(this.SenderTick, null, dueTime, period);
        }

        public void RunOnce(
            TimeSpan dueTime)
        {
            Logger.WriteLog("Starting single threaded order");
            m_singleBatchSender = new Timer(this.SenderTick, null, (int)dueTime.TotalMilliseconds, Timeout.Infinite);
        }

        public string SendSingleBatch()
        {
            var isLocked = Monitor.TryEnter(m_senderLock);
            if(!isLocked)
                return "Offline operations are already sending";
            m_sender?.Change(Timeout.Infinite, Timeout.Infinite);
            ETaskResult result = ETaskResult.Error;
            try
            {
                result = this.SendOfflineChecks();
                return result == ETaskResult.Error ? "Error during sending" : string.Empty;
            }
            catch(Exception ex)
            {
                Logger.WriteErrorLog("Error while sending single banch {0}", ex);
                return string.Format("Error while sending single banch {0}", ex);
            }
            finally 
            {
                Monitor.Exit(m_senderLock);
                if(result == ETaskResult.NotCompleted)
                    m_sender?.Change(TimeSpan.Zero, m_senderTick);
                else        
                    m_sender?.Change(m_senderTick, m_senderTick);
            }
        }

        private void SenderTick(
            object _)
        {
            var isLocked = Monitor.TryEnter(m_senderLock);
            if(!isLocked)
                return;
            using(Logger.BeginScope(m_parentCtx.CashboxUniqueNumber))
            try
            {
                this.SenderLoop(TimeSpan.FromSeconds(5));
            }
            catch(Exception ex)
            {
                Logger.WriteErrorLog("Error while sending offline operations", ex);
            }
            Monitor.Exit(m_senderLock);
        }

        private void SenderLoop(
            TimeSpan retryPeriod)
        {
            var result = ETaskResult.NotCompleted;
            while(result == ETaskResult.NotCompleted)
            {
                var sendingRes = this.SendOfflineChecks();
                result = sendingRes;
                if(retryPeriod.TotalMilliseconds > 0 || result == ETaskResult.Error)
                    Thread.Sleep(retryPeriod);
            }
        }

        private ETaskResult SendOfflineChecks()
        {
            try
            {
                var elements = this.GetOfflineOperations();
                if(!elements.Any())
                {
                    m_parentCtx.SetWorkMode(WorkModeEnum.Online);
                    m_repository.Reset();
                    return ETaskResult.Error;
                }
                var request = new SendOfflineOperationsRequest {
                    Checks = elements.OfType<TicketQueueItem>()
                        .Select(this.MergeOpenAndTicket)
                        .ToArray(),
                    MoneyOperations = elements.OfType<MoneyPlacementQueueItem>()
                        .Select(this.MergePlacementAndMesage)
                        .ToArray(),
                    XzReports = elements.OfType<XReportQueueItem>()
                        .Select(this.MergeXzReportAndSlip)
                        .Concat(elements.OfType<ZReportQueueItem>()
                            .Select(this.MergeXzReportAndSlip))
                        .ToArray(),
                    CashboxUniqueNumber = m_parentCtx.CashboxUniqueNumber,
                    ProductVersion = Version.CurrentVersion.ToString(),
                    Token = m_offlineCtx.Token,
                };
                var task = m_webApiClient.SendOfflineOperations(request.ToJson(m_jsonSettings));
                if(task.IsHandledError())
                {
                    Logger.WriteErrorLog(
                        "Error occured during OFFLINE operations controller invocation: {0}",
                        task.Errors.JoinToSingleString(", "));
                    return ETaskResult.Error;
                }
                this.RemoveOfflineOperations(elements);
            }
            catch(ErrorResponseException e)
            {
                Logger.WriteErrorLog("Error occured during OFFLINE operations controller invocation: {0}", e.Message);
                return ETaskResult.Error;
            }
            return ETaskResult.NotCompleted;
        }

        private CheckMessage MergeOpenAndTicket(
            TicketQueueItem source)
        {
            var result = source.SerializedContent.JsonTo<CheckMessage>(m_jsonSettings);
            result.Token = OfflineRequest.DefaultToken;
            result.OfflineNumber = source.OfflineNumber;
            return result;
        }

        private MoneyOperationMessage MergePlacementAndMesage(
            MoneyPlacementQueueItem source)
        {
            var result = source.SerializedContent.JsonTo<MoneyOperationMessage>(m_jsonSettings);
            result.Token = OfflineRequest.DefaultToken;
            return result;
        }

        private XzReportMessage MergeXzReportAndSlip(
            XReportQueueItem source)
        {
            var result = source.SerializedContent.JsonTo<XReportMessage>(m_jsonSettings);
            result.Token = OfflineRequest.DefaultToken;
            var res = new XzReportMessage {
                OfflineDate = result.OfflineDate,
                Token = result.Token,
                ExternalCheckNumber = result.ExternalCheckNumber,
                ReportType = ReportTypeEnum.X,
                CashboxUniqueNumber = result.CashboxUniqueNumber,
                AsImage = false,
            };
            return res;
        }

        private XzReportMessage MergeXzReportAndSlip(
            ZReportQueueItem source)
        {
            var result = source.SerializedContent.JsonTo<ZReportMessage>(m_jsonSettings);
            result.Token = OfflineRequest.DefaultToken;
            var res = new XzReportMessage {
                OfflineDate = result.OfflineDate,
                Token = result.Token,
                ExternalCheckNumber = result.ExternalCheckNumber,
                ReportType = ReportTypeEnum.Z,
                CashboxUniqueNumber = result.CashboxUniqueNumber,
                AsImage = false,
            };
            return res;
        }

        private OfflineQueueItemBase[] GetOfflineOperations()
        {
            return m_repository.ExecuteInTransaction(this.FetchOfflineOperations);
        }

        private string GetType(Type type)
        {
            if(type == typeof(TicketQueueItem))
                return "новый чек";
            if(type == typeof(MoneyPlacementQueueItem))
                return "операция с денежными средствами";
            if(type == typeof(XReportQueueItem))
                return "X-отчет";
            if(type == typeof(ZReportQueueItem))
                return "Z-отчет";

            throw new ArgumentOutOfRangeException(nameof(type));
        }

        private void RemoveOfflineOperations(
            OfflineQueueItemBase[] result)
        {
            m_repository.ExecuteInTransaction(() => {
                Logger.WriteLog($"Removing {result.Length} items from db");
                foreach(var each in result)
                    m_repository.RemoveOfflineItem(each);
                m_repository.SaveChanges();
            });
        }

        private OfflineQueueItemBase[] FetchOfflineOperations()
        {
            if(m_parentCtx.WorkModeEnum != WorkModeEnum.Offline)
                return new OfflineQueueItemBase[0];

            var result = m_repository.GetItems<TicketQueueItem>().ToArray()
                .Concat(m_repository.GetItems<MoneyPlacementQueueItem>().ToArray().OfType<OfflineQueueItemBase>())
                .Concat(m_repository.GetItems<XReportQueueItem>().ToArray().OfType<OfflineQueueItemBase>())
                .Concat(m_repository.GetItems<ZReportQueueItem>().ToArray().OfType<OfflineQueueItemBase>())
                .OrderBy(x => x.CreationDateTime)
                .Take(BATCH_SIZE)
                .ToArray();

            if(result.Length != 0)
                Logger.WriteLog(
                    $"Fetched {result.Length} items to send, grouped by type:{Environment.NewLine}{result.GroupBy(each => each.GetType()).JoinToSingleString(GroupToString, Environment.NewLine)}");

            return result;
        }

        private string GroupToString(
            IGrouping<Type, OfflineQueueItemBase> source)
        {
            return $"{this.GetType(source.Key)}: {source.Count()}";
        }

        private enum ETaskResult
        {
            NotCompleted = 0,
            Error = 1,
        }
    }
}
