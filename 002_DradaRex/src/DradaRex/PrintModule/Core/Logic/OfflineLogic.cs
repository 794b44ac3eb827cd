/*
 * Answers receipt, cash movement and shift report requests while the cashbox works without the
 * cloud, using local settings and shift state instead of a server. TicketOfflineLogic pairs a
 * Validate method with each Execute. XReportOfflineLogic prefers the fiscal register's own shift
 * report, and ZReportOfflineLogic adds a close time to that result. ClientSettings reads the mode
 * and offline limits on every access, and CommonServerException marks failures of this local
 * logic.
 */
using System;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Model.Requests;
using DradaRex.PrintModule.Core.Model.Responses;
using DradaRex.PrintModule.DAL.Entities.Base;
using DradaRex.Utils.Conditions;
using DradaRex.PrintModule.Core.Services.Driver;
using DradaRex.ServiceContracts.App.AcceptOfflineOrders;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.PrintModule.Core.Logic
{
    /// <summary>Записи базы кассы для локальной логики</summary>
    internal interface IDaoFactory
    {
        IQueryable<T> Query<T>() where T : AbstractEntity, new();

        T Add<T>(T entity) where T : AbstractEntity;
    }

    internal class DIFactory
    {
        public IDaoFactory DaoFactory { get; set; }
    }

    /// <summary>Смена кассы, как её знает модуль печати</summary>
    internal interface IEkkaLogic
    {
        int ShiftNumber { get; }

        DateTime? ShiftStart { get; }

        /// <summary>Необнуляемые суммы, которые модуль печати знает от облака</summary>
        NonNullableApiModel NonNullable { get; }

        /// <summary>Отчёт о смене по регистрам ФР кассы (null, пока ФР не запущен)</summary>
        OfflineApiService OfflineApi { get; }
    }

    /// <summary>Журнал операций без связи</summary>
    internal interface IAppLogsLogic
    {
        void Write(string message);
    }

    /// <summary>Настройки кассы для работы без связи</summary>
    internal class ClientSettings
    {
        private readonly DeviceSettings deviceSettings;
        private readonly Func<WorkModeEnum> mode;

        public ClientSettings(DeviceSettings deviceSettings, Func<WorkModeEnum> mode)
        {
            this.deviceSettings = deviceSettings;
            this.mode = mode;
        }

        /// <summary>Real — боевая касса, Test — тестовая (облако держит её в тестовом режиме)</summary>
        public WorkModeEnum Mode
        {
            // The delegate is called on each read, so a change of work mode after construction is
            // seen.
            get { return mode(); }
        }

        public OfflineSupportMode OfflineSupportMode
        {
            // These properties read deviceSettings.Cashbox on every access rather than holding
            // values taken at construction.
            get { return deviceSettings.Cashbox.OfflineSupportMode; }
        }

        /// <summary>Начало автономного режима (когда касса перешла в него)</summary>
        public DateTime? OfflineAccessStartDate
        {
            get { return deviceSettings.Cashbox.ModeChangedDateTime; }
        }

        /// <summary>Сколько часов касса может работать без связи</summary>
        public int OfflineAccessTtl
        {
            get { return deviceSettings.Cashbox.MaxOfflineHours; }
        }
    }

    /// <summary>Ошибка локальной логики (ответ без связи)</summary>
    internal class CommonServerException : ApiException
    {
        /// <summary>
        /// Without an explicit code, InternalOfflineError marks the failure as coming from local
        /// logic.
        /// </summary>
        public CommonServerException(string message) : base(message, ApiErrorCode.InternalOfflineError)
        {
        }

        public CommonServerException(ApiErrorCode code, string message) : base(message, code)
        {
        }
    }

    /// <summary>Чеки и движение наличных без связи</summary>
    internal class TicketOfflineLogic
    {
        private readonly IAppLogsLogic logs;
        private readonly ClientSettings settings;
        private readonly IEkkaLogic ekka;

        public TicketOfflineLogic(IAppLogsLogic logs, ClientSettings settings, IEkkaLogic ekka)
        {
            this.logs = logs;
            this.settings = settings;
            this.ekka = ekka;
        }

        public void ValidateTicket(TicketPayRequest request)
        {
            // The receipt is rejected when either positions or payments are null or empty; Execute
            // does not repeat this check.
            if (request.Positions == null || request.Positions.Length == 0 || request.Payments == null || request.Payments.Length == 0)
                throw new ValidationException("Чек без позиций или оплат");
        }

        public PayTicketResponse Execute(TicketPayRequest request)
        {
            var date = request.OfflineDate ?? DateTime.Now;
            // A receipt already queued offline keeps its own date and number; a new one gets the
            // current time and a number generated from the offline support mode and that date.
            var number = request.OfflineNumber ?? OfflineNumberHelper.Generate(settings.OfflineSupportMode, date);
            logs.Write(string.Format("Чек {0} ({1}) сохранён для отправки в облако", number, request.OperationType));
            // The same number fills both CheckNumber and OfflineNumber, and StartOfflineMode tells
            // when the cashbox switched to offline mode.
            return new PayTicketResponse { CheckNumber = number, OfflineNumber = number, DateTime = date, ShiftNumber = ekka.ShiftNumber, StartOfflineMode = settings.OfflineAccessStartDate };
        }

        public void ValidateMoneyPlacement(MoneyPlacementRequest request)
        {
            // Zero and negative sums fail; no upper bound is checked here.
            if (request.Sum <= 0)
                throw new ValidationException("Сумма должна быть больше нуля");
        }

        public MoneyPlacementResponse Execute(MoneyPlacementRequest request)
        {
            logs.Write(string.Format("{0} {1} сохранено для отправки в облако", request.OperationType, request.Sum));
            // The date falls back to now only when the request has no offline date.
            return new MoneyPlacementResponse { Sum = request.Sum, DateTime = request.OfflineDate ?? DateTime.Now };
        }
    }

    /// <summary>X-отчёт без связи: смена, как её знает модуль печати</summary>
    internal class XReportOfflineLogic
    {
        private readonly IDaoFactory dao;
        private readonly IEkkaLogic ekka;
        private readonly IAppLogsLogic logs;

        public XReportOfflineLogic(IDaoFactory dao, IEkkaLogic ekka, IAppLogsLogic logs)
        {
            this.dao = dao;
            this.ekka = ekka;
            this.logs = logs;
        }

        public XReportResultResponse Execute()
        {
            var now = DateTime.Now;
            logs.Write(string.Format("Отчёт по смене {0} сохранён для отправки в облако", ekka.ShiftNumber));
            // Once the register's offline service is present, it supplies the full current-shift
            // report; the log line is written either way.
            if (ekka.OfflineApi != null)
                return new XReportResultResponse(ekka.OfflineApi.GetCurrentShiftInfo(new GetCurrentShiftInfo_Request()));
            // Without register data, the start and end non-nullable sums are the same value, and a
            // missing shift start falls back to the single timestamp taken for ReportOn.
            return new XReportResultResponse { ShiftNumber = ekka.ShiftNumber, StartOn = ekka.ShiftStart ?? now, ReportOn = now, OfflineMode = true, CashboxOfflineMode = true,
                StartNonNullable = ekka.NonNullable, EndNonNullable = ekka.NonNullable };
        }
    }

    /// <summary>Z-отчёт без связи: X-отчёт с закрытием смены</summary>
    internal class ZReportOfflineLogic
    {
        private readonly XReportOfflineLogic xReport;

        public ZReportOfflineLogic(XReportOfflineLogic xReport)
        {
            this.xReport = xReport;
        }

        public XReportResultResponse Execute(ZReportRequest request)
        {
            // The Z-report reuses the X-report, including its log entry, then only sets the close
            // time from the request's offline date or now.
            var result = xReport.Execute();
            result.CloseOn = request.OfflineDate ?? DateTime.Now;
            return result;
        }
    }
}
