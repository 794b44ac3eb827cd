using System;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Model.Requests;
using DradaRex.PrintModule.Core.Model.Responses;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.DAL.Entities;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems;
using DradaRex.Resources.Layout.PrintModuleResources;
using DradaRex.Utils.Conditions;

namespace DradaRex.PrintModule.Core.Logic
{
    internal class OfflineClientLogic
    {
        #region Dependency Injections
        private readonly ClientSettings _clientSettings;
        private readonly TicketOfflineLogic _ticketOfflineLogic;
        private readonly XReportOfflineLogic _xReportOfflineLogic;
        private readonly ZReportOfflineLogic _zReportOfflineLogic;
        private IDaoFactory _daoFactory;
        #endregion
        #region Constructor
        public OfflineClientLogic(DIFactory diFactory, ClientSettings clientSettings, 
                                  IEkkaLogic ekkaLogic, IAppLogsLogic appLogsLogic)
        {
            _clientSettings = clientSettings;
            _ticketOfflineLogic = new TicketOfflineLogic(appLogsLogic, 
                                                         _clientSettings, ekkaLogic); 
            _xReportOfflineLogic = new XReportOfflineLogic(diFactory.DaoFactory, ekkaLogic, appLogsLogic);
            _zReportOfflineLogic = new ZReportOfflineLogic(_xReportOfflineLogic);
            _daoFactory = diFactory.DaoFactory;

        }
        #endregion

        #region Public methods
        public CommonResultResponse<AuthorizationResponse> Authorize(AuthorizationRequest request, string serializedRequest)
        {

            return ExecuteGeneric(() => {
                var user = _daoFactory.Query<User>().SingleOrDefault(x => x.UserName == request.Login 
                                                        && x.Password == request.Password);
                if (user == null)
                {
                    throw new CommonServerException(StringResources.OfflineMode_UserNotExistsMessage);
                }

                return new AuthorizationResponse(user.Token);
            });
        }
        /// <summary>
        /// Метод для проведения оплаты билета
        /// </summary>
        /// <param name="request">
        /// Объект запроса для проведения оплаты билета
        /// </param>
        /// <param name="serializedRequest">
        /// Сериализованный запрос
        /// </param>
        /// <returns>
        /// Ответ с результатом завершения оплаты билета
        /// </returns>
        public CommonResultResponse<PayTicketResponse> PayTicket(TicketPayRequest request, string serializedRequest)
        {
            return ExecuteGeneric(() => {
                throwIfOfflineModeNotSupported();
                _ticketOfflineLogic.ValidateTicket(request);
                var response = _ticketOfflineLogic.Execute(request);

                _daoFactory.Add(new TicketQueueItem
                            { SerializedContent = serializedRequest, OfflineNumber = response.CheckNumber });

                return response;
            });
        }
        public CommonResultResponse<MoneyPlacementResponse> PlaceMoney(MoneyPlacementRequest request, string serializedRequest)
        {
            return ExecuteGeneric(() => {
                throwIfOfflineModeNotSupported();
                _ticketOfflineLogic.ValidateMoneyPlacement(request);
                _daoFactory.
                    Add(new MoneyPlacementQueueItem
                            { SerializedContent = serializedRequest });

                return _ticketOfflineLogic.Execute(request);
            });
        }
        public CommonResultResponse<XReportResultResponse> CreateXReport(XReportRequest request, string serializedRequest)
        {
           

            return ExecuteGeneric(() => {
                throwIfOfflineModeNotSupported();

                _daoFactory.
                            Add(new XReportQueueItem { SerializedContent = serializedRequest });

                return _xReportOfflineLogic.Execute();
            });
        }
        public CommonResultResponse<XReportResultResponse> CreateZReport(ZReportRequest request, string serializedRequest)
        {
            return ExecuteGeneric(() => {
                throwIfOfflineModeNotSupported();

                _daoFactory.
                            Add(new ZReportQueueItem { SerializedContent = serializedRequest });

                return _zReportOfflineLogic.Execute(request);
            });
        }
        public CommonResultResponse<BalanceResponse> GetBalance(BalanceRequest request, string serializedRequest)
        {
            throw new CommonServerException("Метод не поддерживается в оффлайне");
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Метод проверки на поддержку модуля оффлайна
        /// </summary>
        private void throwIfOfflineModeNotSupported()
        {
            ExceptionHelper.ThrowIfFalse(Condition.Not(_clientSettings.OfflineSupportMode == OfflineSupportMode.NoOffline),
                    ApiErrorCode.OfflineClient_OfflineModeNotSupported,
                    StringResources.OfflineModeNotSupportedExceptionMessage);
            ExceptionHelper.ThrowIfFalse(Condition.That(_clientSettings.Mode == WorkModeEnum.Real),
                    ApiErrorCode.BadRequest,
                    StringResources.VirtualModeNotSupportedExceptionMessage);
            ExceptionHelper.ThrowIfFalse(Condition.That(_clientSettings.OfflineAccessStartDate.HasValue),
                    ApiErrorCode.BadRequest,
                    StringResources.OfflineAccessTtlIsNull);

            var now = DateTime.Now;
            ExceptionHelper.ThrowIfFalse(Condition.That(now.Subtract(_clientSettings.OfflineAccessStartDate.Value))
                                                  .LessThan(TimeSpan.FromHours(_clientSettings.OfflineAccessTtl)),
                    ApiErrorCode.OfflineClient_OfflineTtlExceed,
                    String.Format(StringResources.OfflineAccessTtlException,
                                    _clientSettings.OfflineAccessTtl));
        }

        /// <summary>
        /// Метод обобщенной обработки метода отображения
        /// результата пользователю
        /// </summary>
        /// <typeparam name="T">
        /// Тип выводимого результата
        /// </typeparam>
        /// <param name="action">
        /// Действие
        /// </param>
        /// <returns>
        /// Ожидаемый результат
        /// </returns>
        private static CommonResultResponse<T> ExecuteGeneric<T>(Func<T> action) where T : class
        {
            try
            {
                return new CommonResultResponse<T>(action());
            }
            catch (ValidationException validationException)
            {
                return new CommonResultResponse<T>(ApiErrorCode.BadRequest,
                                                validationException.Message);
            }
            catch (GenericException exception)
            {
                throw new CommonServerException(exception.Code, exception.Message);
            }
            catch (Exception exception)
            {
                throw new CommonServerException(StringResources.CommonServerExceptionText +
                                                exception);
            }
        }
        #endregion
    }
}
