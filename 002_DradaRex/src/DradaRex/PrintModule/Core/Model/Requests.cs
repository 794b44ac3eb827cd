/*
 * Request models for cashier login, paying a ticket, cash deposits and withdrawals, and the
 * balance query. Only TicketPayRequest carries DataAnnotations rules, and these take effect only
 * when a validator checks them. The other models accept any values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts.Cashbox;
using DradaRex.ServiceContracts.Cashbox.Tickets;

namespace DradaRex.PrintModule.Core.Model.Requests
{
    /// <summary>Вход кассира (облако или, без связи, пользователь из базы кассы)</summary>
    internal class AuthorizationRequest : ApiRequest
    {
        public string Login { get; set; }

        public string Password { get; set; }
    }

    /// <summary>Чек к оплате: в облако (api/check) или в автономную очередь</summary>
    internal class TicketPayRequest : ApiRequest
    {
        /// <summary>
        /// Required on a string fails for null, and by default also for an empty string.
        /// </summary>
        [Required]
        public string CashboxUniqueNumber { get; set; }

        public string Token { get; set; }

        public OperationTypeEnum OperationType { get; set; }

        /// <summary>
        /// A null OfflineDate leaves the date unset. A value can be given when a ticket is sent
        /// without a connection.
        /// </summary>
        public DateTime? OfflineDate { get; set; }

        public string OfflineNumber { get; set; }

        public string ExternalCheckNumber { get; set; }

        public decimal? Change { get; set; }

        public string CustomerEmail { get; set; }

        public string CustomerXin { get; set; }

        public object LotteryInfo { get; set; }

        public RoundTypeEnum RoundType { get; set; }

        /// <summary>
        /// MinLength alone lets null through, which is why Required is added. Together they reject
        /// both null and an empty array, so at least one position must be sent.
        /// </summary>
        [Required, MinLength(1)]
        public TicketPosition[] Positions { get; set; }

        /// <summary>
        /// The same two rules apply here, so at least one payment is required.
        /// </summary>
        [Required, MinLength(1)]
        public TicketPayment[] Payments { get; set; }

        public List<TicketModifier> TicketModifiers { get; set; }

        public List<TaxValue> TaxValues { get; set; }
    }

    /// <summary>Внесение или изъятие наличных</summary>
    internal class MoneyPlacementRequest : ApiRequest
    {
        public string CashboxUniqueNumber { get; set; }

        public string Token { get; set; }

        public DateTime? OfflineDate { get; set; }

        public string ExternalCheckNumber { get; set; }

        /// <summary>
        /// Sum has no validation attributes, so zero or negative amounts pass model validation.
        /// </summary>
        public decimal Sum { get; set; }

        public MoneyPlacementTypeEnum OperationType { get; set; }
    }

    /// <summary>Запрос остатка наличных</summary>
    internal class BalanceRequest : ApiRequest
    {
    }
}
