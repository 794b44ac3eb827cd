/*
 * Response bodies returned by the cash register API for tokens, fiscal checks, cash deposits and
 * withdrawals, shift reports and cashbox state. Shared pieces are reused: CashboxInfo nests
 * OfdInformation, and both ZXReportResponse and CashboxMobileStateResponse hold
 * NonNullableApiModel totals plus one OperationTypeSummaryApiModel per operation type. The types
 * only hold data; parameterless constructors let a serializer create instances, while the others
 * fill fields in one call.
 */
using System;
using System.Collections.Generic;
using DradaRex.Constants.Enums;

namespace DradaRex.ServiceContracts.Response
{
    /// <summary>
    /// Токен пользователя
    /// </summary>
    public class TokenResponse
    {
        public TokenResponse()
        {
        }

        /// <summary>
        /// Sets only Token; the parameterless overload leaves it null.
        /// </summary>
        public TokenResponse(string token)
        {
            Token = token;
        }

        public string Token { get; set; }
    }

    /// <summary>
    /// Токен и сведения о сотруднике
    /// </summary>
    public class TokenWithEmployeeInfoResponse : TokenResponse
    {
        public TokenWithEmployeeInfoResponse()
        {
        }

        /// <summary>
        /// Passes the token to TokenResponse; FullName stays null and Code stays 0 until set.
        /// </summary>
        public TokenWithEmployeeInfoResponse(string token) : base(token)
        {
        }

        public string FullName { get; set; }

        public int Code { get; set; }
    }

    /// <summary>
    /// Сведения об ОФД
    /// </summary>
    public class OfdInformation
    {
        public OfdInformation()
        {
        }

        /// <summary>
        /// Fills all three fields at once; OfdEnum.Other is the zero value.
        /// </summary>
        public OfdInformation(string name, string host, OfdEnum code)
        {
            Name = name;
            Host = host;
            Code = code;
        }

        public string Name { get; set; }

        public string Host { get; set; }

        public OfdEnum Code { get; set; }
    }

    /// <summary>
    /// Сведения о кассе в ответе
    /// </summary>
    public class CashboxInfo
    {
        public CashboxInfo()
        {
        }

        /// <summary>
        /// The first four parameters are all strings, so a swapped argument still compiles; match
        /// them by name to UniqueNumber, RegistrationNumber, IdentityNumber and Address.
        /// </summary>
        public CashboxInfo(string uniqueNumber, string registrationNumber, string identityNumber, string address, OfdInformation ofd)
        {
            UniqueNumber = uniqueNumber;
            RegistrationNumber = registrationNumber;
            IdentityNumber = identityNumber;
            Address = address;
            Ofd = ofd;
        }

        public string UniqueNumber { get; set; }

        public string RegistrationNumber { get; set; }

        public string IdentityNumber { get; set; }

        public string Address { get; set; }

        public OfdInformation Ofd { get; set; }
    }

    /// <summary>
    /// Результат фискального чека
    /// </summary>
    public class CheckOperationResponse
    {
        public CashboxInfo Cashbox { get; set; }

        public DateTime DateTime { get; set; }

        public string CheckNumber { get; set; }

        public int ShiftNumber { get; set; }

        public int CheckOrderNumber { get; set; }

        public string EmployeeName { get; set; }

        public DateTime? StartOfflineMode { get; set; }

        public bool OfflineMode { get; set; }

        public bool CashboxOfflineMode { get; set; }

        public string TicketUrl { get; set; }

        public string TicketPrintUrl { get; set; }
    }

    /// <summary>
    /// Результат внесения/изъятия; Sum - наличные в кассе после операции
    /// </summary>
    public class MoneyOperationResponse
    {
        public CashboxInfo Cashbox { get; set; }

        public DateTime DateTime { get; set; }

        /// <summary>
        /// decimal here, while the report totals further down use double.
        /// </summary>
        public decimal Sum { get; set; }

        public DateTime? StartOfflineMode { get; set; }

        public bool OfflineMode { get; set; }

        public bool CashboxOfflineMode { get; set; }
    }

    /// <summary>
    /// Необнуляемые суммы по типам операций
    /// </summary>
    public class NonNullableApiModel
    {
        /// <summary>
        /// Stored as double, while request sums use decimal; double cannot hold every decimal
        /// fraction exactly, so converting between them may change the last digits.
        /// </summary>
        public double Sell { get; set; }

        public double Buy { get; set; }

        public double ReturnSell { get; set; }

        public double ReturnBuy { get; set; }
    }

    /// <summary>
    /// Сумма по типу оплаты
    /// </summary>
    public class PaymentsByTypeApiModel
    {
        public PaymentTypeEnum Type { get; set; }

        public double Sum { get; set; }
    }

    /// <summary>
    /// Итоги смены по типу операции
    /// </summary>
    public class OperationTypeSummaryApiModel
    {
        public int Count { get; set; }

        public double VAT { get; set; }

        public double Change { get; set; }

        public double Taken { get; set; }

        public double Discount { get; set; }

        public double Markup { get; set; }

        /// <summary>
        /// Starts as an empty array, so code reading a summary built without payments gets an empty
        /// array instead of null.
        /// </summary>
        public PaymentsByTypeApiModel[] PaymentsByTypesApiModel { get; set; } = new PaymentsByTypeApiModel[0];
    }

    /// <summary>
    /// X- или Z-отчёт
    /// </summary>
    public class ZXReportResponse
    {
        public int ReportNumber { get; set; }

        public string ExternalReportId { get; set; }

        public string TaxPayerName { get; set; }

        public string TaxPayerIN { get; set; }

        public bool TaxPayerVAT { get; set; }

        public string TaxPayerVATNumber { get; set; }

        public string TaxPayerVATSeria { get; set; }

        public long CashboxIN { get; set; }

        public string CashboxRN { get; set; }

        public string CashboxSN { get; set; }

        public int CashierCode { get; set; }

        public int ShiftNumber { get; set; }

        public int DocumentCount { get; set; }

        public int ControlSum { get; set; }

        public DateTime StartOn { get; set; }

        /// <summary>
        /// CloseOn is nullable, unlike StartOn and ReportOn, so a report can carry no closing time.
        /// </summary>
        public DateTime? CloseOn { get; set; }

        public DateTime ReportOn { get; set; }

        public DateTime? StartOfflineMode { get; set; }

        public bool OfflineMode { get; set; }

        public bool CashboxOfflineMode { get; set; }

        public double SumInCashbox { get; set; }

        public double PutMoneySum { get; set; }

        public double TakeMoneySum { get; set; }

        public OfdInformation Ofd { get; set; }

        /// <summary>
        /// Two snapshots of the same four totals; subtracting field by field gives their change,
        /// e.g. an EndNonNullable.Sell of 1500 minus a StartNonNullable.Sell of 1000 gives 500.
        /// </summary>
        public NonNullableApiModel StartNonNullable { get; set; }

        public NonNullableApiModel EndNonNullable { get; set; }

        /// <summary>
        /// One summary for each of four of the six OperationTypeEnum values; Contribution and
        /// Withdrawal have no summary.
        /// </summary>
        public OperationTypeSummaryApiModel Sell { get; set; }

        public OperationTypeSummaryApiModel Buy { get; set; }

        public OperationTypeSummaryApiModel ReturnSell { get; set; }

        public OperationTypeSummaryApiModel ReturnBuy { get; set; }
    }

    /// <summary>
    /// Состояние кассы и смены в облаке
    /// </summary>
    public class CashboxMobileStateResponse
    {
        public long CashboxIdentityNumber { get; set; }

        /// <summary>
        /// Under default serialization the property name becomes the key, so renaming
        /// CasboxRegistrationNumber changes what clients read.
        /// </summary>
        public string CasboxRegistrationNumber { get; set; }

        public string CashboxName { get; set; }

        /// <summary>
        /// Nullable, so a missing rounding type can be told apart from RoundTypeEnum.None, which is
        /// 0.
        /// </summary>
        public RoundTypeEnum? RoundType { get; set; }

        public bool AutoWithDrawal { get; set; }

        public string Address { get; set; }

        public OfdInformation Ofd { get; set; }

        /// <summary>
        /// Non-nullable: if never set it reads as Version_1_2_0, the zero value.
        /// </summary>
        public OfdProtocolVersion OfdProtocolVersion { get; set; }

        /// <summary>
        /// If never set it reads as NotSet, the zero value.
        /// </summary>
        public OfflineSupportMode OfflineSupportMode { get; set; }

        /// <summary>
        /// Shift cash movements are decimal here, while the NonNullableApiModel totals and
        /// summaries below use double.
        /// </summary>
        public decimal DepositMoneyInShift { get; set; }

        public decimal WithdrawalMoneyInShift { get; set; }

        public long ShiftLastDocumentNumber { get; set; }

        public DateTime? StartOfflineMode { get; set; }

        public DateTime? ShiftOpened { get; set; }

        public DateTime? ShiftClosedOn { get; set; }

        public int ShiftNumber { get; set; }

        public decimal SumInCashbox { get; set; }

        public NonNullableApiModel StartShiftNonNullable { get; set; }

        public NonNullableApiModel CurrentNonNullable { get; set; }

        public OperationTypeSummaryApiModel Sell { get; set; }

        public OperationTypeSummaryApiModel Buy { get; set; }

        public OperationTypeSummaryApiModel ReturnSell { get; set; }

        public OperationTypeSummaryApiModel ReturnBuy { get; set; }
    }

    /// <summary>
    /// Ставка налога организации
    /// </summary>
    public class TaxPercentApiModel
    {
        public decimal Value { get; set; }
    }

    /// <summary>
    /// Сведения об организации для печати
    /// </summary>
    public class OrganizationInfoForPrintResponse
    {
        public string TaxPayerXin { get; set; }

        public string TaxPayerName { get; set; }

        public string TaxPayerVatNumber { get; set; }

        public string TaxPayerVatSeria { get; set; }

        public bool VatPayer { get; set; }

        /// <summary>
        /// Starts as an empty list, so a response without tax rates still yields a list to iterate.
        /// </summary>
        public List<TaxPercentApiModel> TaxPercents { get; set; } = new List<TaxPercentApiModel>();
    }
}
