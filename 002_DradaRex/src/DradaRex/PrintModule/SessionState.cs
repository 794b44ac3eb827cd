/*
 * Keeps one cashbox's cashier session and the background work around it. SessionState holds the
 * token, login, work mode, shift data and the time of the last document, and registers itself in
 * storage when built. SessionKeeper starts a token refresher on login, and from then on the
 * session token is read from the refresher's authentication storage. Synchronizer runs timers that
 * ping the cloud and refresh cashbox information, and arms a notifier for a long-open shift.
 * DocumentService builds the web API client and the offline document sender, starting the sender
 * when it is constructed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Fiscalization;
using DradaRex.PrintModule.ServiceContracts;
using DradaRex.ServiceContracts.DTO.Fiscalization.Authenticate.Request;
using DradaRex.PrintModule.Core.Logic;
using DradaRex.PrintModule.DAL;
using DradaRex.ServiceContracts.Cashbox;
using DradaRex.Utils;
using DradaRex.PrintModule.Core.Services.Driver;

namespace DradaRex.PrintModule
{
    /// <summary>Сессия кассира: токен, смена, время последнего документа</summary>
    internal class SessionState : OfflineApplicationContext, ISessionInfo, IEkkaLogic
    {
        private readonly DeviceSettings deviceSettings;

        public SessionState(DeviceSettings deviceSettings, DataStorage storage)
        {
            this.deviceSettings = deviceSettings;
            Storage = storage;
            // The storage gets a back reference here, so code holding only the storage can reach
            // this session.
            storage.Session = this;
            Mode = WorkModeEnum.Real;
            // Starts from the current time, so the last-command time has a value before the first
            // document.
            LastCommand = new LastCommandInfo { LastCommandDateTime = DateTimeOffset.Now };
        }

        public DataStorage Storage { get; private set; }

        /// <summary>Вход кассира в базе кассы (токен обновляет <see cref="TokenRefresher"/>)</summary>
        public AuthenticationDataStorage Authentication { get; set; }

        /// <summary>Токен сессии: последний сохранённый обновлением токена, иначе полученный при входе</summary>
        public override string Token
        {
            // Example: login sets token "A", then the refresher stores "B"; Token returns "B" even
            // though the base still holds "A". Setting Token writes only the base, so a stored
            // token keeps taking precedence.
            get { return Authentication != null && Authentication.Token != null ? Authentication.Token : base.Token; }
            set { base.Token = value; }
        }

        public string SessionToken
        {
            get { return Token; }
            set { Token = value; }
        }

        /// <summary>Логин кассира</summary>
        public string Login { get; private set; }

        /// <summary>Real — боевая касса, Test — тестовая</summary>
        public WorkModeEnum Mode { get; set; }

        public long? UnitCode
        {
            get { return deviceSettings.Cashbox.DefaultUnitCode; }
        }

        public int ShiftNumber { get; private set; }

        public DateTime? ShiftStart { get; private set; }

        public DateTime? ShiftClose { get; private set; }

        public LastCommandInfo LastCommand { get; private set; }

        public void LogIn(string login)
        {
            Login = login;
        }

        /// <summary>Кассир провёл документ с данной датой</summary>
        public void EnterCash(DateTime date)
        {
            LastCommand.LastCommandDateTime = date;
        }

        /// <summary>Необнуляемые суммы из последнего Z-отчёта облака</summary>
        public DradaRex.ServiceContracts.Response.NonNullableApiModel NonNullable { get; private set; } = new DradaRex.ServiceContracts.Response.NonNullableApiModel();

        /// <summary>Отчёт о смене без связи по регистрам ФР кассы; задаёт его ФР при запуске кассы</summary>
        public OfflineApiService OfflineApi { get; set; }

        public void EnterCash(DradaRex.ServiceContracts.Response.NonNullableApiModel sums)
        {
            // A null argument keeps the previous sums instead of clearing them.
            NonNullable = sums ?? NonNullable;
        }

        public void UpdateShift(ZReportRequest request)
        {
            // Only the last-command time changes here; the shift number and times are set by the
            // other overload.
            EnterCash(request.OfflineDate ?? DateTime.Now);
        }

        public void UpdateShift(int number, DateTime start, DateTime? close)
        {
            ShiftNumber = number;
            ShiftStart = start;
            ShiftClose = close;
        }
    }

    /// <summary>Держит сессию кассира: после входа токен обновляется до истечения срока (<see cref="TokenRefresher"/>)</summary>
    internal class SessionKeeper : IDisposable
    {
        private readonly CashboxService service;
        private readonly TimeSpan timeout;
        private readonly SessionState session;
        private TokenRefresher refresher;

        public SessionKeeper(CashboxService service, TimeSpan timeout, SessionState session)
        {
            this.service = service;
            this.timeout = timeout;
            this.session = session;
        }

        public void Start(string token)
        {
            session.SessionToken = token;
            // Built only on the first start, with credentials read from storage at that moment.
            // Later starts reuse the refresher and only pass it the new token.
            if (refresher == null)
            {
                var credentials = session.Storage.Credentials;
                session.Authentication = new AuthenticationDataStorage(new DataRepository(session.Storage.FiscalNumber));
                refresher = new TokenRefresher(new FiscalizationApiClient(ApiRoutes.Authorize, timeout),
                    new AuthenticateRequest { Login = credentials.Login, Password = credentials.Password }, session.Authentication);
            }
            refresher.StartTokenRefresh(token);
        }

        public void Dispose()
        {
            if (refresher != null) refresher.Dispose();
        }
    }

    /// <summary>Сверяет состояние кассы с облаком: пинг и сведения о кассе по таймерам</summary>
    internal class Synchronizer : IDisposable
    {
        private readonly ConnectionState connection;
        private readonly SessionState session;
        private readonly DataStorage storage;
        private readonly CashboxService service;
        private readonly List<Timer> timers = new List<Timer>();
        private ClosingSessionNotifier notifier;

        public Synchronizer(ConnectionState connection, SessionState session, DataStorage storage, CashboxService service)
        {
            this.connection = connection;
            this.session = session;
            this.storage = storage;
            this.service = service;
            connection.Synchronizer = this;
        }

        /// <summary>Облако отвечает на пинг</summary>
        public bool Ping()
        {
            return service.IsConnectionAvailable(storage.OpenSessionTimeout);
        }

        /// <summary>Периодически проверяет связь: без ответа касса переходит в автономный режим</summary>
        public void StartPing(TimeSpan dueTime, TimeSpan period)
        {
            // Only a false answer switches the cashbox to Offline, and nothing here switches it
            // back. An exception from Ping is logged by Run and leaves the mode unchanged.
            Add(() =>
            {
                if (!Ping())
                    connection.Update(WorkModeEnum.Offline);
            }, dueTime, period);
        }

        /// <summary>Периодически обновляет сведения облака о кассе</summary>
        public void StartRefresh(TimeSpan dueTime, TimeSpan period)
        {
            Add(Refresh, dueTime, period);
        }

        /// <summary>
        /// Сведения облака о кассе получены (при запуске или по таймеру): они и фискальные настройки — в базу кассы,
        /// уведомление о закрытии открытой смены — за час до её 24 часов.
        /// </summary>
        public void OnInformation(CloudCashboxInformation information)
        {
            var cashbox = storage.DeviceSettings.Cashbox;
            // Name and registration number are kept from the stored settings. Only the offline
            // mode and protocol version come from the cloud, and offline work is allowed for every
            // mode other than NoOffline.
            cashbox.Initialize(storage.FiscalNumber, new CashboxInfo {
                Name = cashbox.Name, RegistrationNumber = cashbox.RegistrationNumber, OfflineAllowed = information.OfflineSupportMode != OfflineSupportMode.NoOffline,
                OfflineSupportMode = information.OfflineSupportMode, OfdProtocolVersion = information.OfdProtocolVersion
            });

            // Only a full GetInformationResponse carries fiscal settings; other information types
            // skip this step.
            var response = information as GetInformationResponse;
            if (response != null && response.FiscalSettings != null)
            {
                new FiscalSettingsUpdater(new DataRepository(storage.FiscalNumber)).Update(response.FiscalSettings);
                Logger.Info("Касса {0}: фискальные настройки обновлены, разделов {1}", storage.FiscalNumber, response.FiscalSettings.Sections.Count);
            }

            var state = information.CurrentState;
            if (state == null) return;
            // A closed shift or a missing start time disposes any notifier, so the next shift gets
            // a fresh one.
            if (!state.ShiftOpened || state.ShiftStartedOn == null)
            {
                if (notifier != null) notifier.Dispose();
                notifier = null;
            }
            else if (notifier == null && session.Authentication != null)
            {
                // Example: a shift opened at 08:00 with the time now 10:00 gives a first notice at
                // 07:00 the next day, 21 hours away, then one every hour. A shift opened 30 hours
                // ago gives a negative value, which is clamped to zero so the notice fires at
                // once.
                var dueTime = state.ShiftStartedOn.Value.AddHours(23) - DateTime.Now;
                // This branch needs session.Authentication, which exists only after
                // SessionKeeper.Start. Information received before login therefore arms no
                // notifier, and a later call arms one once the cashier is logged in.
                notifier = new ClosingSessionNotifier(session.LastCommand, storage.DeviceSettings.Cashbox, session.Authentication,
                    new FiscalizationApiClient(FiscalizationApiClient.CloseSessionRoute, storage.OpenSessionTimeout));
                notifier.Start(dueTime < TimeSpan.Zero ? TimeSpan.Zero : dueTime, TimeSpan.FromHours(1));
            }
        }

        public void Refresh()
        {
            var request = new GetInformationRequest { Token = session.SessionToken, CashboxUniqueNumber = storage.FiscalNumber };
            var info = service.GetInformation(Newtonsoft.Json.JsonConvert.SerializeObject(request));
            // On errors nothing is passed on, so connection state and session mode stay as they
            // were.
            if (info.HasErrors())
            {
                Logger.Warn("Сведения о кассе {0}: {1}", storage.FiscalNumber, CollectionHelper.Join(info.Errors, "; "));
                return;
            }

            connection.biyvps(info.Data);
            connection.ojgnbk(info.Data);
            // Any work mode except Test, including Offline, sets the session mode to Real.
            // Example: the cloud reports Test and the mode becomes Test; it reports Offline and
            // the mode becomes Real.
            if (info.Data.CurrentState != null)
                session.Mode = info.Data.CurrentState.WorkMode == WorkModeEnum.Test ? WorkModeEnum.Test : WorkModeEnum.Real;
        }

        private void Add(Action action, TimeSpan dueTime, TimeSpan period)
        {
            // Each timer starts counting at once, with the given delay and period. The list is
            // locked just as in Dispose, so adding and disposing do not interleave.
            lock (timers)
                timers.Add(new Timer(_ => Run(action), null, dueTime, period));
        }

        private void Run(Action action)
        {
            // Catching here keeps an exception from escaping on the thread-pool thread, where it
            // would end the process. The timer keeps firing on its period.
            try
            {
                action();
            }
            catch (Exception e)
            {
                Logger.Warn("Касса {0}: облако недоступно: {1}", storage.FiscalNumber, e.Message);
            }
        }

        public void Dispose()
        {
            // The notifier goes first, then every timer, and the list is cleared so a second
            // Dispose finds nothing to dispose.
            if (notifier != null) notifier.Dispose();
            lock (timers)
            {
                foreach (var timer in timers)
                    timer.Dispose();
                timers.Clear();
            }
        }
    }

    /// <summary>Сводка отчётов кассы</summary>
    internal class ReportStatistics
    {
        private readonly DataStorage storage;

        public ReportStatistics(DataStorage storage)
        {
            this.storage = storage;
        }
    }

    /// <summary>
    /// Документы кассы, сделанные без связи: их отправка в облако. Отправитель очереди (<see cref="OfflineChecksSender"/>)
    /// запускается с кассой и шлёт очередь через <see cref="WebApiClient"/>, пока касса в автономном режиме; пустая очередь возвращает кассу в облако.
    /// </summary>
    internal class DocumentService : IDisposable
    {
        private readonly ClientContext context;
        private readonly SessionState session;
        private readonly OfflineQueue queue;
        private readonly CashboxService service;
        private readonly OfflineOperationsRepository repository;
        private readonly OfflineChecksSender sender;

        public DocumentService(ClientContext context, SessionState session, OfflineQueue queue, CashboxService service)
        {
            this.context = context;
            this.session = session;
            this.queue = queue;
            this.service = service;

            // Only the first host from the settings is used.
            var settings = SettingsManagerAccessor.CurrentManager.ykqwjp();
            WebApi = new WebApiClient(settings.Hosts[0], settings.Proxy);
            // A license activation request from the client is only logged here.
            WebApi.RequireActivateLicenseDialog += (sender, e) => Logger.Warn("Касса {0}: требуется активировать лицензию", context.Storage.FiscalNumber);

            repository = new OfflineOperationsRepository(context.Storage.FiscalNumber);
            sender = new OfflineChecksSender(context.Storage.Connection, session, repository, new DradaRexWebApiClient(WebApi));
            // The sender is stored on the connection before AutomaticSender starts it, first after
            // 10 seconds and then every minute.
            context.Storage.Connection.Sender = sender;
            sender.AutomaticSender(TimeSpan.FromSeconds(10), TimeSpan.FromMinutes(1));
        }

        /// <summary>Клиент API облака кассы</summary>
        public WebApiClient WebApi { get; private set; }

        public IOfflineChecksSender Sender
        {
            get { return sender; }
        }

        public void Dispose()
        {
            // The sender is disposed before WebApi, because it sends through a client that wraps
            // that WebApi.
            sender.Dispose();
            WebApi.Dispose();
        }
    }
}
