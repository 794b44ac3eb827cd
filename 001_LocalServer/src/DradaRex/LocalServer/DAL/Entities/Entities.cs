/*
 * Entity Framework classes for the local server's database: cashboxes and the users allowed on
 * them, one shift state per cashbox with totals per operation type and per payment type, requests
 * recorded while working without the cloud, and executed operations kept with their request and
 * response. Keys and relationships that are not found by convention are configured in
 * MainDbContext. Collection properties start as empty lists and arrays, so new objects can be
 * filled without null checks. Nullable annotations are off here, so string properties may hold
 * null.
 */
#nullable disable
using System;
using System.Collections.Generic;
using DradaRex.Constants.Enums;

namespace DradaRex.LocalServer.DAL.Entities
{
    /// <summary>
    /// Касса, известная локальному серверу
    /// </summary>
    public class Cashbox
    {
        public long Id { get; set; }
        /// <summary>
        /// Requests identify a cashbox by this value (CashboxUniqueNumber). MainDbContext declares
        /// a unique index on it.
        /// </summary>
        public string UniqueNumber { get; set; }
        /// <summary>
        /// The Z-report handler overwrites this with CashboxIN from the response.
        /// GenerateOfflineNumber puts it in front of a timestamp.
        /// </summary>
        public long IdentityNumber { get; set; }
        public string RegistrationNumber { get; set; }
        /// <summary>
        /// RoundersFactory reads this value: Half rounds check totals to 0.10, and any other value
        /// rounds them to 0.01.
        /// </summary>
        public RoundTypeEnum RoundType { get; set; }
        public string Name { get; set; }
        public bool AutoWithdrawal { get; set; }
        public string Address { get; set; }
        public string OfdName { get; set; }
        public string OfdHost { get; set; }
        public OfdEnum OfdCode { get; set; }
        public OfdProtocolVersion OfdProtocolVersion { get; set; }
        public OfflineSupportMode OfflineSupportMode { get; set; }
        public string OrganizationXin { get; set; }
        public string OrganizationFullName { get; set; }
        public string OrganizationVatNumber { get; set; }
        public string OrganizationVatSeria { get; set; }
        public bool OrganizationIsVatPayer { get; set; }
        /// <summary>
        /// Starts as an empty array, not null.
        /// </summary>
        public decimal[] AllowedTaxValues { get; set; } = new decimal[0];
        /// <summary>
        /// Join rows of the many-to-many link to User. CashboxUser has no Id of its own; its key is
        /// the pair of ids.
        /// </summary>
        public List<CashboxUser> Users { get; set; } = new List<CashboxUser>();
    }

    /// <summary>
    /// Доступ пользователя к кассе
    /// </summary>
    public class CashboxUser
    {
        public long CashboxId { get; set; }
        public Cashbox Cashbox { get; set; }
        public long UserId { get; set; }
        public User User { get; set; }
    }

    /// <summary>
    /// Состояние кассы и текущей смены
    /// </summary>
    public class CashboxState
    {
        public long Id { get; set; }
        public Cashbox Cashbox { get; set; }
        public double CashDeposits { get; set; }
        public double CashWithdrawals { get; set; }
        /// <summary>
        /// Stored as double. The offline money-operation response converts it to decimal before
        /// adding or subtracting the request sum.
        /// </summary>
        public double SumInCashbox { get; set; }
        public int DocumentsCount { get; set; }
        /// <summary>
        /// Null means no offline start is recorded. Offline responses then report the current time
        /// as the start.
        /// </summary>
        public DateTime? OfflineModeStart { get; set; }
        /// <summary>
        /// A shift counts as open only while ShiftOpened is set and ShiftClosedOn is null.
        /// ZReportDescription.ValidateAsync refuses to close in any other case.
        /// </summary>
        public DateTime? ShiftOpened { get; set; }
        public DateTime? ShiftClosedOn { get; set; }
        public int ShiftNumber { get; set; }
        /// <summary>
        /// The NNStart fields hold running totals at the start of the shift. The offline Z-report
        /// adds each operation type's Sum to them to get the end values.
        /// </summary>
        public double NNStartSell { get; set; }
        public double NNStartBuy { get; set; }
        public double NNStartReturnSell { get; set; }
        public double NNStartReturnBuy { get; set; }
        public List<OperationSummary> OperationsSummary { get; set; } = new List<OperationSummary>();
    }

    /// <summary>
    /// Итоги смены по типу операции
    /// </summary>
    public class OperationSummary
    {
        public long Id { get; set; }
        public CashboxState State { get; set; }
        /// <summary>
        /// The offline Z-report expects exactly one summary for each of Sell, Buy, ReturnSell and
        /// ReturnBuy per state. It builds a dictionary keyed by this property and indexes those
        /// four types directly.
        /// </summary>
        public OperationTypeEnum Type { get; set; }
        public int Count { get; set; }
        public double Sum { get; set; }
        public double Tax { get; set; }
        public double Change { get; set; }
        public double Taken { get; set; }
        public double Discounts { get; set; }
        public double Markups { get; set; }
        public List<PaymentSummary> PaymentsSummary { get; set; } = new List<PaymentSummary>();
    }

    /// <summary>
    /// Итоги смены по типу оплаты
    /// </summary>
    public class PaymentSummary
    {
        public long Id { get; set; }
        public OperationSummary OperationSummary { get; set; }
        public PaymentTypeEnum Type { get; set; }
        /// <summary>
        /// Payment rows whose sum is zero are dropped when BaseReportDescription builds the report
        /// model.
        /// </summary>
        public double Sum { get; set; }
    }

    /// <summary>
    /// Пользователь, входивший через локальный сервер
    /// </summary>
    public class User
    {
        public long Id { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string FullName { get; set; }
        public int Code { get; set; }
        /// <summary>
        /// The offline Z-report finds the cashier's Code by matching this value against the request
        /// token.
        /// </summary>
        public string CurrentToken { get; set; }
        public string RealToken { get; set; }
    }

    /// <summary>
    /// Тип запроса в автономной очереди и в последних операциях
    /// </summary>
    public enum RequestType
    {
        SaleOrReturn = 0,
        Operation = 1,
        XReport = 2,
        ZReport = 3
    }

    /// <summary>
    /// Запрос, зарегистрированный в автономном режиме
    /// </summary>
    public class OfflineRequest
    {
        public long Id { get; set; }
        public Cashbox Cashbox { get; set; }
        public RequestType Type { get; set; }
        /// <summary>
        /// For Z-reports this holds the request's ExternalCheckNumber.
        /// </summary>
        public string ExternalId { get; set; }
        /// <summary>
        /// JSON of the recorded request. For Z-reports it is a serialized OfflineXzReportRequest.
        /// </summary>
        public string Content { get; set; }
    }

    /// <summary>
    /// Выполненная операция: запрос и ответ
    /// </summary>
    public class LastOperation
    {
        public long Id { get; set; }
        public Cashbox Cashbox { get; set; }
        public RequestType Type { get; set; }
        public string ExternalId { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Request and Response are Json.NET serializations. The request is stored with its token.
        /// </summary>
        public string Request { get; set; }
        public string Response { get; set; }
    }
}
