using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems;
using DradaRex.ServiceContracts.Cashbox;
using DradaRex.ServiceContracts.Cashbox.Offline;
using DradaRex.ServiceContracts.Cashbox.Tickets;
using DradaRex.Utils;

// ReSharper disable once CheckNamespace
namespace DradaRex.PrintModule
{
    internal class ClientProxyCore : IClientProxy, IDisposable
    {
        private readonly ClientContext _context;
        private readonly DataStorage _storage;
        private readonly OfflineProcessor _offlineProcessor;
        private readonly CashboxService _service;
        private readonly SessionKeeper _sessionKeeper;
        private readonly ConnectionState _connection;
        private readonly OfflineQueue _offlineQueue;
        private readonly SessionState _session;
        private readonly Synchronizer _synchronizer;
        private readonly ReportStatistics _statistics;
        private readonly DocumentService _documents;

        public ConnectionState Connection
        {
            get { return _connection; }
        }

        public OfflineQueue OfflineQueue
        {
            get { return _offlineQueue; }
        }

        public SessionState Session
        {
            get { return _session; }
        }

        public Synchronizer Synchronizer
        {
            get { return _synchronizer; }
        }

        public ReportStatistics Statistics
        {
            get { return _statistics; }
        }

        public DocumentService Documents
        {
            get { return _documents; }
        }

        ISessionInfo IClientProxy.SessionInfo
        {
            get { return Session; }
        }

        IConnectionInfo IClientProxy.ConnectionInfo
        {
            get { return Connection; }
        }

        public ClientProxyCore(ClientContext context, DeviceSettings deviceSettings)
        {
            _context = context;
            _storage = context.Storage;
            _connection = new ConnectionState(context.Storage);
            _session = new SessionState(deviceSettings, context.Storage);
            _offlineQueue = new OfflineQueue(_storage);
            _service = new CashboxService(context.Storage.TicketTimeout, context.Storage.SellTicketTimeout);
            _offlineProcessor = new OfflineProcessor(context, Session, OfflineQueue, deviceSettings);
            _synchronizer = new Synchronizer(Connection, Session, context.Storage, _service);
            _documents = new DocumentService(context, Session, OfflineQueue, _service);
            _statistics = new ReportStatistics(context.Storage);
            _sessionKeeper = new SessionKeeper(_service, context.Storage.SellTicketTimeout, Session);
        }

        public void Dispose()
        {
            Synchronizer.Dispose();
            _sessionKeeper.Dispose();
            Documents?.Dispose();
        }

        public void LogIn(string login, string password)
        {
            LoginRequest request = new LoginRequest { Login = login, Password = password };

            var response = Execute<LoginResponse, LoginRequest>(_context.Storage.OpenSessionTimeout, request, _service.LogIn, _offlineProcessor.Process);

            LoginResponse data = response.Data;

            if (Check.IsNotNull(data.Token))
            {
                Session.LogIn(request.Login);
                _sessionKeeper.Start(data.Token);
                return;
            }

            throw new ApiException(StringHelper.Format("{0}", CollectionHelper.Join(response.Errors, Environment.NewLine)));
        }

        public ApiResponse<GetInformationResponse> GetInformation(string externalEquipmentNumber, string settings)
        {
            TimeSpan timeout = TimeSpan.FromMilliseconds(_context.Storage.OpenSessionTimeout.TotalMilliseconds * 2);

            GetInformationRequest request = new GetInformationRequest
            {
                Token = Session.SessionToken,
                CashboxUniqueNumber = externalEquipmentNumber,
                Platform = Environment.OSVersion.ToString(),
                ProductVersion = VersionHelper.GetVersion("AtolApi"),
                Settings = settings,
            };

            return Execute<GetInformationResponse, GetInformationRequest>(timeout, request, _service.GetInformation, _offlineProcessor.Process);
        }

        public ApiResponse<SellTicketResponse> SellTicket(SellTicketRequest sellTicketRequest)
        {
            RequestValidator.Validate(sellTicketRequest);

            _context.Storage.DeviceSettings.Reload();

            Session.EnterCash(sellTicketRequest.OfflineDate.Value);

            return Execute<SellTicketResponse, SellTicketRequest>(_context.Storage.SellTicketTimeout, sellTicketRequest, _service.SellTicket, _offlineProcessor.Process, true);
        }

        public ApiResponse<TicketResponse> SellTicket(UserTicket ticket)
        {
            RequestValidator.Validate(ticket, Connection);

            _context.Storage.DeviceSettings.Reload();

            Session.EnterCash(ticket.Date);

            TicketRequest payload = ConvertToTicketRequest(ticket);

            var validationContext = new ValidationContext(payload, serviceProvider: null, items: null);
            var validationResults = new List<ValidationResult>();

            bool isValid = Validator.TryValidateObject(payload, validationContext, validationResults);

            if (!isValid)
            {
                foreach (var validationResult in validationResults)
                {
                    Logger.Error("Контекст проверки [{0}], ошибка [{1}]", string.Join(" ", validationResult.MemberNames), validationResult.ErrorMessage);
                }
            }

            ApiGuard.Enforce(Condition.Of(isValid), ApiErrorCode.RequestValidationFailed, "Часть свойств переданного запроса не прошли проверку на сервере. Возможно, Вам нужно обновить библиотеку модуля печати.");

            return Execute<TicketResponse, TicketRequest>(_context.Storage.TicketTimeout, payload, _service.SellUserTicket, _offlineProcessor.Process, true);
        }

        private TicketRequest ConvertToTicketRequest(UserTicket ticket)
        {
            TicketRequest payload = new TicketRequest
            {
                CashboxUniqueNumber = ticket.CashboxUniqueNumber,
                Change = ticket.Change,
                TicketModifiers = ticket.Modifiers.Select(ConvertModifier).ToList(),

                CustomerEmail = ticket.CustomerEmail,
                Token = Session.SessionToken,
                OperationType = ticket.OperationType,
                OfflineDate = ticket.Date,
                OfflineNumber = OfflineNumberHelper.Generate(_context.Storage.DeviceSettings.Options.OfflineSupportMode, ticket.Date),
                ExternalCheckNumber = ticket.ExternalCheckNumber,
                LotteryInfo = null,
                RoundType = _context.Storage.DeviceSettings.Options.UseTenPenceRounding ? RoundTypeEnum.Half : RoundTypeEnum.None,
                Positions = ticket.Positions.Select(ConvertPosition).ToArray(),

                Payments = ticket.Payments.Select(payment => new TicketPayment { Sum = payment.Sum, PaymentType = payment.PaymentType }).ToArray(),
                CustomerXin = ticket.CustomerXin
            };

            if (ticket.TaxValues.Any() && _context.Storage[OtherSettingType.FnsVersion] == 1)
            {
                payload.TaxValues = ticket.TaxValues.Select(taxValue => new TaxValue { Amount = taxValue.Sum, Type = taxValue.TaxType }).ToList();
            }

            return payload;
        }

        private TicketModifier ConvertModifier(UserModifier modifier)
        {
            return new TicketModifier
            {
                Sum = modifier.Sum,
                Percent = 0,
                Text = modifier.Name,
                Type = modifier.Type,
                IsStorned = false,
                Tax = modifier.Taxes.Sum(x => x.Sum),
                TaxType = ResolveTaxValue(modifier.Taxes),
                TaxPercent = ResolveTaxPercent(modifier.Taxes),
            };
        }

        private Int32 ResolveTaxValue(List<UserTax> taxes)
        {
            var taxValue = taxes.FirstOrDefault();

            if (taxValue == null)
            {
                return 0;
            }

            return Convert.ToInt32(taxValue.TaxType);
        }

        private Byte? ResolveTaxPercent(List<UserTax> taxes)
        {
            var taxValue = taxes.FirstOrDefault();

            if (taxValue == null)
            {
                return null;
            }

            return Convert.ToByte(taxValue.Percent);
        }

        public ApiResponse<ReportResponse> XReport(XReportRequest reportRequest)
        {
            _context.Storage.DeviceSettings.Reload();

            return Execute<ReportResponse, XReportRequest>(_context.Storage.XZReportTimeout, reportRequest, _service.XReport, _offlineProcessor.Process, true);
        }

        public ApiResponse<ReportResponse> ZReport(ZReportRequest reportRequest)
        {
            _context.Storage.DeviceSettings.Reload();

            Session.UpdateShift(reportRequest);

            var response = Execute<ReportResponse, ZReportRequest>(_context.Storage.OpenSessionTimeout, reportRequest, _service.ZReport, _offlineProcessor.Process, true);

            if (!response.HasErrors())
            {
                Session.UpdateShift((int)response.Data.ShiftNumber, response.Data.StartOn, response.Data.CloseOn);

                Session.EnterCash(response.Data.StartNonNullable);
            }

            return response;
        }

        private String Serialize(ApiRequest request)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(request, new Newtonsoft.Json.JsonSerializerSettings
            {
                DateFormatString = "yyyy-MM-dd HH:mm:ss",
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
            });
        }

        private Boolean HasOfflineOperations()
        {
            return _storage.Query<TicketQueueItem>().Any() || _storage.Query<MoneyPlacementQueueItem>().Any() || _storage.Query<XReportQueueItem>().Any() || _storage.Query<ZReportQueueItem>().Any();
        }

        private Boolean Execute(DoWorkDelegate method, TimeSpan timeout)
        {
            var ar = method.BeginInvoke(timeout, null, null);

            if (ar.AsyncWaitHandle.WaitOne(timeout))
            {
                return method.EndInvoke(ar);
            }

            return false;
        }

        private ApiResponse<TResponse> Execute<TResponse, TRequest>(TimeSpan timeout, TRequest request, ServiceCall<TResponse> online, OfflineCall<TRequest, TResponse> offline, Boolean offlineMode = false)
            where TResponse : class
            where TRequest : ApiRequest
        {
            String requestData = Serialize(request);

            if (offlineMode && Connection.OfflineSupportMode == OfflineSupportMode.Automatic)
            {
                try
                {
                    if (HasOfflineOperations())
                    {
                        throw new ApiException("Очередь офлайн-операций не пуста, невозможно дождаться отклика сервера", ApiErrorCode.InternalDeviceError);
                    }

                    bool result = Execute(new DoWorkDelegate(_service.IsConnectionAvailable), TimeSpan.FromMilliseconds(timeout.TotalMilliseconds / 2));

                    Logger.Info(String.Concat("Результат проверки доступности интернета: ", result.ToString()));

                    if (!result)
                    {
                        throw new ApiException("Не удалось проверить доступность интернета", ApiErrorCode.InternalDeviceError);
                    }
                }
                catch (ApiException ex)
                {
                    Logger.Warn(ex.Message);

                    _storage.Reset();

                    throw;
                }
            }

            try
            {
                if (Connection.WorkMode == WorkModeEnum.Offline)
                {
                    Logger.Info("Запрос [ {0} ]", request.GetType().FullName);

                    var result = offline(request, requestData);

                    Logger.Info("Ответ [ {0} ]", result.AsDebugString());

                    return result;
                }

                try
                {
                    Logger.Debug("{0} -> атол", request.GetType().FullName);

                    var ar = online.BeginInvoke(requestData, null, null);

                    if (ar.AsyncWaitHandle.WaitOne(timeout))
                    {
                        var response = online.EndInvoke(ar);

                        Connection.Update(WorkModeEnum.Online);

                        return response;
                    }
                    else
                    {
                        Logger.Error("Сервер не ответил по таймаут, переходим в офлайн токен");

                        Connection.Update(WorkModeEnum.Offline);

                        var result = offline(request, requestData);

                        if (offlineMode && Connection.OfflineSupportMode == OfflineSupportMode.Automatic)
                        {
                            Connection.RetryToOnLine(TimeSpan.FromSeconds(10));
                        }

                        Logger.Info("Ответ [ {0} ]", result.AsDebugString());

                        return result;
                    }
                }
                catch (ApiException ex)
                {
                    if (ReferenceEquals(ex.ErrorSource, ApiExceptionErrorSourceType.Wcf) || ex.ErrorCode == ApiErrorCode.ServiceUnavailable)
                    {
                        Logger.Error("Сервер не доступен, переходим в офлайн токен");
                        Logger.Error(ex);

                        Connection.Update(WorkModeEnum.Offline);

                        var result = offline(request, requestData);

                        if (offlineMode && Connection.OfflineSupportMode == OfflineSupportMode.Automatic)
                        {
                            Connection.RetryToOnLine(TimeSpan.FromSeconds(10));
                        }

                        Logger.Info("Ответ [ {0} ]", result.AsDebugString());

                        return result;
                    }

                    Logger.Error("{0} -> клиент");

                    _storage.Reset();

                    throw;
                }
            }
            catch (PrintModuleException)
            {
                _storage.Reset();

                Logger.Warn("{0} -> клиент");

                throw;
            }
        }

        private TicketPosition ConvertPosition(UserPosition userPosition)
        {
            TicketPosition userPositionConverted = new TicketPosition
            {
                Count = userPosition.Count,
                Price = userPosition.Price,
                SectionCode = userPosition.SectionNumber.ToString(),
                Markup = userPosition.DiscountOrMarkup > 0 ? userPosition.DiscountOrMarkup : 0,
                Discount = userPosition.DiscountOrMarkup < 0 ? -userPosition.DiscountOrMarkup : 0,
                PositionCode = String.Empty,
                PositionName = userPosition.Name,
                IsStorno = false,
                DiscountDeleted = false,
                MarkupDeleted = false,
                Tax = userPosition.Taxes.Sum(x => x.Sum),
                TaxType = ResolveTaxValue(userPosition.Taxes),
                TaxPercent = ResolveTaxPercent(userPosition.Taxes),
                SumOverride = userPosition.SumOverride,
                Mark = userPosition.Mark
            };

            long? unitCode;

            if (Check.IsNotNull(userPosition.Nomenclature))
            {
                unitCode = userPosition.Nomenclature.Code;
            }
            else if (Check.IsNotNull(_context.Storage.Nomenclature))
            {
                unitCode = _context.Storage.Nomenclature.Code;
            }
            else if (Check.HasValue(Session.UnitCode))
            {
                unitCode = Session.UnitCode;
            }
            else
            {
                unitCode = (long)RefUnitCodes.DefaultUnitCode;
            }

            userPositionConverted.UnitCode = unitCode;

            return userPositionConverted;
        }

        internal delegate bool DoWorkDelegate(TimeSpan timeout);
    }
}
