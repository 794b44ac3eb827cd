using System;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule;
using DradaRex.PrintModule.Core.Model.Requests;

namespace DradaRex.ServiceContracts.Requests
{
    /// <summary>Пакет операций, сделанных без связи (api/offlineOperation); даты "yyyy-MM-ddTHH:mm:ss.fffZ"</summary>
    internal class SendOfflineOperationsRequest
    {
        public CheckMessage[] Checks { get; set; }

        public MoneyOperationMessage[] MoneyOperations { get; set; }

        public XzReportMessage[] XzReports { get; set; }

        public string CashboxUniqueNumber { get; set; }

        public string ProductVersion { get; set; }

        public string Token { get; set; }
    }

    /// <summary>Чек из очереди (как он ушёл бы в api/check) с автономным номером</summary>
    internal class CheckMessage : TicketPayRequest
    {
    }

    internal class MoneyOperationMessage : MoneyPlacementRequest
    {
    }

    internal class XReportMessage : XReportRequest
    {
    }

    internal class ZReportMessage : ZReportRequest
    {
    }

    internal class XzReportMessage
    {
        public DateTime? OfflineDate { get; set; }

        public string Token { get; set; }

        public string ExternalCheckNumber { get; set; }

        public ReportTypeEnum ReportType { get; set; }

        public string CashboxUniqueNumber { get; set; }

        public bool AsImage { get; set; }
    }

    internal static class OfflineRequest
    {
        /// <summary>Токен операций пакета: пакет подписан токеном сессии</summary>
        public const string DefaultToken = "offline";
    }
}

namespace DradaRex.ServiceContracts.Responses
{
    // ответ на пакет — OperationResult<bool> (DradaRex.PrintModule.DAL.Dto)
}
