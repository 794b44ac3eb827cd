/*
 * Defines the contracts and helpers the print module uses to talk to one cashbox's cloud. Callers
 * see the session token and connection mode through IClientProxy, and ClientContext holds that
 * cashbox's DataStorage. Cloud calls are typed as delegates from request JSON to ApiResponse, with
 * a separate offline variant that also receives the typed request. RequestValidator runs checks
 * through ApiGuard before a ticket is sent, and OfflineNumberHelper builds receipt numbers for
 * tickets made without a connection.
 */
using System;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts.Cashbox;
using DradaRex.ServiceContracts.Cashbox.Offline;
using DradaRex.ServiceContracts.Cashbox.Tickets;

namespace DradaRex.PrintModule
{
    /// <summary>Клиент облака кассы: сессия и связь</summary>
    internal interface IClientProxy
    {
        ISessionInfo SessionInfo { get; }

        IConnectionInfo ConnectionInfo { get; }
    }

    /// <summary>Сессия кассира</summary>
    internal interface ISessionInfo
    {
        string SessionToken { get; }
    }

    /// <summary>Связь с облаком</summary>
    internal interface IConnectionInfo
    {
        WorkModeEnum WorkMode { get; }

        OfflineSupportMode OfflineSupportMode { get; }
    }

    /// <summary>Окружение клиента облака одной кассы</summary>
    internal class ClientContext
    {
        public ClientContext(DataStorage storage)
        {
            Storage = storage;
        }

        public DataStorage Storage { get; private set; }
    }

    /// <summary>Запрос к облаку: JSON запроса → ответ</summary>
    internal delegate ApiResponse<TResponse> ServiceCall<TResponse>(string requestData);

    /// <summary>Ответ без связи: запрос и его JSON → ответ</summary>
    internal delegate ApiResponse<TResponse> OfflineCall<TRequest, TResponse>(TRequest request, string requestData);

    /// <summary>Запрос X- или Z-отчёта</summary>
    internal abstract class ReportRequest : ApiRequest
    {
        public string CashboxUniqueNumber { get; set; }

        public string Token { get; set; }

        public DateTime? OfflineDate { get; set; }

        public string ExternalCheckNumber { get; set; }
    }

    internal class XReportRequest : ReportRequest
    {
    }

    internal class ZReportRequest : ReportRequest
    {
    }

    /// <summary>Коды единиц измерения</summary>
    internal enum RefUnitCodes : long
    {
        /// <summary>Штука</summary>
        DefaultUnitCode = 796
    }

    /// <summary>Проверка чека до отправки</summary>
    internal static class RequestValidator
    {
        public static void Validate(SellTicketRequest request)
        {
            // A sell request passes only when OfflineDate is set; a missing date is reported as
            // ApiErrorCode.InvalidDate.
            ApiGuard.Enforce(Condition.Of(request.OfflineDate.HasValue), ApiErrorCode.InvalidDate, "Не указана дата чека");
        }

        public static void Validate(UserTicket ticket, ConnectionState connection)
        {
            ApiGuard.Enforce(Condition.Of(ticket.Positions.Count > 0 && ticket.Payments.Count > 0), ApiErrorCode.ValidationError, "Чек без позиций или оплат");
            // Condition.Not makes this check fail only when both parts hold: the connection is
            // Offline and offline support is NoOffline. Offline with any other support mode
            // passes, and online passes whatever the mode.
            ApiGuard.Enforce(Condition.Not(connection.WorkMode == WorkModeEnum.Offline && connection.OfflineSupportMode == OfflineSupportMode.NoOffline),
                ApiErrorCode.OfflineClient_OfflineModeNotSupported, "Касса не работает без связи");
        }
    }

    /// <summary>Номер чека, сделанного без связи</summary>
    internal static class OfflineNumberHelper
    {
        /// <summary>
        /// Static, so one counter is shared by every call in the process; Interlocked.Increment
        /// keeps concurrent calls from reading the same value.
        /// </summary>
        private static int counter;

        /// <summary>Номер из даты чека и счётчика; касса без автономного режима номера не получает</summary>
        public static string Generate(OfflineSupportMode mode, DateTime date)
        {
            // Only these two modes return null; every other mode gets a number.
            if (mode == OfflineSupportMode.ModeNotSupported || mode == OfflineSupportMode.Unsupport)
                return null;

            // The number is a 14-digit timestamp followed by the counter modulo 1000 as three
            // digits: the fifth call gives suffix "005", the thousandth "000". Two receipts in the
            // same second therefore repeat a number after 1000 calls.
            return date.ToString("yyyyMMddHHmmss") + (System.Threading.Interlocked.Increment(ref counter) % 1000).ToString("D3");
        }
    }
}
