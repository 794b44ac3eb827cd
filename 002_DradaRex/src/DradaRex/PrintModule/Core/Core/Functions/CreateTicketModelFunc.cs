using System;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Core.Constants;
using DradaRex.PrintModule.Core.Core.Interfaces;
using DradaRex.PrintModule.Core.Core.Interfaces.Cashes;
using DradaRex.PrintModule.Core.Core.Interfaces.Operations;
using DradaRex.PrintModule.Core.Results;
using DradaRex.PrintModule.Core.Tags;
using DradaRex.PrintModule.DAL;
using DradaRex.ServiceContracts.Functions.CreateTicket.CreateTicket;
using DradaRex.ServiceContracts.Functions.TicketInfo;
using DradaRex.Utils.Asserts;
using DradaRex.Utils.Serializers;

namespace DradaRex.PrintModule.Core.Core.Functions
{
    /// <summary>
    /// Реализация функции получения тикет-модели
    /// </summary>
    internal class CreateTicketModelFunc
    {
        private readonly IOperatorSession session;
        private readonly IOfflineModeUtil offlineModeUtil;
        private readonly ICashOperationUtil cashOperationUtil;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="session">Текущая сессия КТ</param>
        /// <param name="offlineModeUtil">Утилита для работы с оффлайн-режимом</param>
        /// <param name="cashOperationUtil">Утилита для работы с денежными операциями</param>
        public CreateTicketModelFunc(IOperatorSession session, IOfflineModeUtil offlineModeUtil,
            ICashOperationUtil cashOperationUtil)
        {
            this.session = session;
            this.offlineModeUtil = offlineModeUtil;
            this.cashOperationUtil = cashOperationUtil;
        }

        /// <summary>
        /// Получает полную тикет-модель чека
        /// </summary>
        /// <param name="ticketData">Информация для формирования тикета чека</param>
        public TicketInfoDto GetTicketInfo(TicketData ticketData)
        {
            var moneyOperationSum = Enum.GetValues(typeof (OperationTypeEnum)).OfType<OperationTypeEnum>()
                .Sum(GetOperationCount);
            var prevOperationCount = offlineModeUtil.IsOfflineModeEnabled
                ? offlineModeUtil.OfflineModeReceiptCount : offlineModeUtil.OfflineModeReceiptCount + 1;
            var checkOrder = moneyOperationSum;
            var shiftNumber = prevOperationCount;

            var info = new TicketInfoDto
            {
                DateTime = ticketData.OfflineDate.Value,
                CheckNumber = CashNumberUtil.GenerateCheckNumber(session.Cashbox.Number, ticketData.OfflineDate.Value),
                OfflineMode = true,
                Cashbox = new OfflineCashboxDto(session.Cashbox.SiteName, session.Cashbox.OfficialName,
                    session.Cashbox.Number.ToString(), session.Cashbox.LocationName,
                    new OfflineOwnerDto(session.Cashbox.Name, session.Cashbox.Inn, session.Cashbox.Number)),
                ShiftNumber = shiftNumber,
                StartOfflineMode = StaticParams.OfflineModeStart ?? ticketData.OfflineDate.Value,
                CashboxOfflineMode = true,
                CheckOrderNumber = checkOrder,
                EmployeeName = string.Empty,
                TicketUrl = SessionParams.TicketLogo
                    ? CashNumberUtil.GenerateTicketUrl(session.Cashbox.Configuration.UnitId, ticketData.ExternalCheckNumber, shiftNumber)
                    : null,
                
            };
            if (SessionParams.TicketLogo)
            {
                info.TicketUrl = CashNumberUtil.GenerateTicketUrl(session.Cashbox.Configuration.UnitId, info.CheckNumber, GetTicketSum(ticketData), (DateTimeOffset)ticketData.OfflineDate.Value, ticketData.EmployeeName, session.Cashbox.Number);
            }
            return info;
        }

        private decimal GetTicketSum(TicketData ticketData)
        {
            return ticketData.Payments.Sum(value => value.Sum) - (ticketData.Change ?? 0);
        }
        
        /// <summary>
        /// Получает базовую информацию о тикет-модели.
        /// </summary>
        public TicketTotalInfoDto GetTicketTotalInfo(TicketInfoTotalData ticketInfoData)
        {
            return new TicketTotalInfoDto
            {
                DateTime = ticketInfoData.OfflineDate.Value,
                OfflineMode = true,
                Sum = CalculateCashBoxSum(),
                CashboxOfflineMode = true
            };
        }

        /// <summary>
        /// Проверяет, что сумма наличности в денежном ящике задана.
        /// </summary>
        /// <param name="ticketInfoData">Информация о чеке из запроса</param>
        public void UpdateCashSum(TicketInfoTotalData ticketInfoData)
        {
            if (ticketInfoData.OperationType == MoneyPlacementTypeEnum.Contribution)
            {
                Assert.NotNullAndDefaultValue(CalculateCashBoxSum(), UnitTestMessageType.ERR_CASH_SUM_CANT_BE_NULL);
            }
        }

        public void UpdateCashSum(TicketData ticketData)
        {
            switch (ticketData.OperationType)
            {
                case OperationTypeEnum.Contribution:
                case OperationTypeEnum.Withdrawal:
                    var cashBoxSum = CalculateCashBoxSum();
                    var cashPymentsSum = ticketData.Payments.Where(payment => payment.PaymentType == PaymentTypeEnum.Cash).Sum(payment => payment.Sum - ticketData.Change);
                    Assert.NotNullAndDefaultValue(cashBoxSum, UnitTestMessageType.ERR_CASH_SUM_CANT_BE_NULL);
                    break;
            }
        }

        private decimal CalculateCashBoxSum()
        {
            return session.Shift.GetLastOperation(cashOperationUtil.CashOperationsActive).CashBoxSum.Value;
        }

        private int GetOperationCount(OperationTypeEnum operationType)
        {
            var operation = session.Shift.GetOperation(operationType);
            return session.Shift.GetDocumentCount(operation).Value;
        }
    }
}
