/*
 * Request bodies sent to the cash register API. Most derive from AuthorizedRequest, so each
 * carries a Token. CheckOperationRequest implements IValidatableObject: Validate yields one result
 * per broken rule, so a caller using DataAnnotations validation receives every problem in one
 * pass. The offline, X- and Z-report requests add no fields to their bases. The two attributes at
 * the end mark properties to show or hide in the API schema for given application identifiers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using DradaRex.Constants.Enums;

namespace DradaRex.ServiceContracts.Request
{
    /// <summary>
    /// Запрос с токеном пользователя
    /// </summary>
    public class AuthorizedRequest
    {
        public string Token { get; set; }
    }

    /// <summary>
    /// Вход пользователя
    /// </summary>
    public class AuthCredentialsRequest
    {
        public string Login { get; set; }

        public string Password { get; set; }
    }

    /// <summary>
    /// Состояние кассы для мобильного/локального клиента
    /// </summary>
    public class MobileCashboxRequest : AuthorizedRequest
    {
        public string CashboxUniqueNumber { get; set; }

        public string Platform { get; set; }

        public string PlatformSerialNumber { get; set; }

        public string ProductVersion { get; set; }
    }

    /// <summary>
    /// Сведения об организации для печати
    /// </summary>
    public class OrganizationInfoRequest : AuthorizedRequest
    {
    }

    /// <summary>
    /// Позиция чека
    /// </summary>
    public class Position
    {
        public string PositionName { get; set; }

        public string PositionCode { get; set; }

        /// <summary>
        /// decimal, so a fractional quantity such as 0.5 is representable; Validate requires it to
        /// be above zero.
        /// </summary>
        public decimal Count { get; set; }

        public decimal Price { get; set; }

        public decimal? TaxPercent { get; set; }

        public int TaxType { get; set; }

        public decimal Tax { get; set; }

        public decimal Discount { get; set; }

        public decimal Markup { get; set; }

        public bool DiscountDeleted { get; set; }

        public bool MarkupDeleted { get; set; }

        public bool IsStorno { get; set; }
    }

    /// <summary>
    /// Оплата чека
    /// </summary>
    public class Payment
    {
        public PaymentTypeEnum PaymentType { get; set; }

        public decimal Sum { get; set; }
    }

    /// <summary>
    /// Скидка/наценка на чек
    /// </summary>
    public class TicketModifier
    {
        public string Text { get; set; }

        public decimal? TaxPercent { get; set; }

        public decimal AffectedSum { get; set; }
    }

    /// <summary>
    /// Фискальный чек
    /// </summary>
    public class CheckOperationRequest : AuthorizedRequest, IValidatableObject
    {
        public string CashboxUniqueNumber { get; set; }

        public string ExternalCheckNumber { get; set; }

        public string ExternalOrderNumber { get; set; }

        public DateTime? OfflineDate { get; set; }

        public string OfflineNumber { get; set; }

        /// <summary>
        /// OperationTypeEnum synonyms share values, so Sale and Sell, or Refund and ReturnSell, are
        /// the same operation here.
        /// </summary>
        public OperationTypeEnum OperationType { get; set; }

        public RoundTypeEnum RoundType { get; set; }

        /// <summary>
        /// These arrays start empty rather than null, so a request object created without setting
        /// them reaches Validate as an empty array and fails the no-positions or no-payments rule.
        /// </summary>
        public Position[] Positions { get; set; } = new Position[0];

        public Payment[] Payments { get; set; } = new Payment[0];

        public TicketModifier[] TicketModifiers { get; set; } = new TicketModifier[0];

        /// <summary>
        /// Nullable, so a missing change, discount or markup can be told apart from an explicit
        /// zero.
        /// </summary>
        public decimal? Change { get; set; }

        public decimal? Discount { get; set; }

        public decimal? Markup { get; set; }

        public string CustomerEmail { get; set; }

        public string CustomerPhone { get; set; }

        public string CustomerXin { get; set; }

        public object LotteryInfo { get; set; }

        public object ExtendedModule { get; set; }

        public object TaxValues { get; set; }

        public object CardPaymentDetails { get; set; }

        /// <summary>
        /// Results are produced lazily, each naming the property it concerns. Example: no cashbox
        /// number, one position and one payment with Sum -5 yields two results, for
        /// CashboxUniqueNumber and for Payments.
        /// </summary>
        public IEnumerable<ValidationResult> Validate(ValidationContext validationContext)
        {
            if (string.IsNullOrEmpty(CashboxUniqueNumber))
                yield return new ValidationResult("Не указан номер кассы", new[] { nameof(CashboxUniqueNumber) });
            // Per-position checks run only when the array is non-empty; a position with Count 0 or
            // Price -1 fails, while Price 0 passes.
            if (Positions == null || Positions.Length == 0)
                yield return new ValidationResult("Чек не содержит позиций", new[] { nameof(Positions) });
            else if (Positions.Any(x => x.Count <= 0 || x.Price < 0))
                yield return new ValidationResult("Количество позиции должно быть больше нуля, цена не меньше нуля", new[] { nameof(Positions) });
            // Same pattern for payments: a Sum of 0 is accepted and only negative sums are
            // rejected; payments are not compared with the positions here.
            if (Payments == null || Payments.Length == 0)
                yield return new ValidationResult("Чек не содержит оплат", new[] { nameof(Payments) });
            else if (Payments.Any(x => x.Sum < 0))
                yield return new ValidationResult("Сумма оплаты не может быть отрицательной", new[] { nameof(Payments) });
        }
    }

    /// <summary>
    /// Чек, сохранённый в автономном режиме
    /// </summary>
    public class OfflineCheckOperationRequest : CheckOperationRequest
    {
    }

    /// <summary>
    /// Внесение/изъятие наличных
    /// </summary>
    public class MoneyOperationRequest : AuthorizedRequest
    {
        public string CashboxUniqueNumber { get; set; }

        public string ExternalCheckNumber { get; set; }

        public DateTime? OfflineDate { get; set; }

        public decimal Sum { get; set; }

        /// <summary>
        /// MoneyPlacementTypeEnum gives Deposit and Contribution the same value, 0.
        /// </summary>
        public MoneyPlacementTypeEnum OperationType { get; set; }
    }

    /// <summary>
    /// Внесение/изъятие, сохранённое в автономном режиме
    /// </summary>
    public class OfflineMoneyOperationRequest : MoneyOperationRequest
    {
    }

    /// <summary>
    /// Общие поля запросов X- и Z-отчёта
    /// </summary>
    public class ReportRequest : AuthorizedRequest
    {
        public string CashboxUniqueNumber { get; set; }

        public string ExternalCheckNumber { get; set; }

        public DateTime? OfflineDate { get; set; }
    }

    /// <summary>
    /// X-отчёт
    /// </summary>
    public class XReportRequest : ReportRequest
    {
    }

    /// <summary>
    /// Z-отчёт (закрытие смены)
    /// </summary>
    public class ZReportRequest : ReportRequest
    {
    }

    /// <summary>
    /// Показывать свойство в схеме API только для указанных приложений
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ShowForAppIdAttribute : Attribute
    {
        /// <summary>
        /// params lets one attribute list several identifiers, and AllowMultiple lets the attribute
        /// repeat on one property; the array is stored as given.
        /// </summary>
        public ShowForAppIdAttribute(params string[] appIdentificators)
        {
            AppIdentificators = appIdentificators;
        }

        public ICollection<string> AppIdentificators { get; }
    }

    /// <summary>
    /// Скрывать свойство в схеме API для указанных приложений
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class HideForAppIdAttribute : Attribute
    {
        /// <summary>
        /// Same storage as ShowForAppIdAttribute.
        /// </summary>
        public HideForAppIdAttribute(params string[] appIdentificators)
        {
            AppIdentificators = appIdentificators;
        }

        public ICollection<string> AppIdentificators { get; }
    }
}
