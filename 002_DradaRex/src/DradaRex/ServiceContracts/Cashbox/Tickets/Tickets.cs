/*
 * Defines data shapes for receipts. The User classes hold a receipt as the fiscal printer emulator
 * assembles it, the Ticket classes hold positions, modifiers, payments and taxes in the form sent
 * to the cloud, and TicketResponse carries the cloud's answer. These classes only hold data;
 * nothing here converts one shape into another. Every list property starts as an empty list, so
 * items can be added to a new object without a null check, although a setter can still assign
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Model.Requests;

namespace DradaRex.ServiceContracts.Cashbox.Tickets
{
    /// <summary>Чек, как его собрал эмулятор ФР</summary>
    internal class UserTicket
    {
        public string CashboxUniqueNumber { get; set; }

        public OperationTypeEnum OperationType { get; set; }

        public DateTime Date { get; set; }

        public string ExternalCheckNumber { get; set; }

        /// <summary>
        /// Nullable, so a missing change stays distinct from a change of zero.
        /// </summary>
        public decimal? Change { get; set; }

        public string CustomerEmail { get; set; }

        public string CustomerXin { get; set; }

        public List<UserPosition> Positions { get; set; } = new List<UserPosition>();

        public List<UserModifier> Modifiers { get; set; } = new List<UserModifier>();

        public List<UserPayment> Payments { get; set; } = new List<UserPayment>();

        public List<UserTax> TaxValues { get; set; } = new List<UserTax>();
    }

    internal class UserPosition
    {
        public string Name { get; set; }

        public decimal Count { get; set; }

        public decimal Price { get; set; }

        public int SectionNumber { get; set; }

        /// <summary>Скидка (меньше нуля) или наценка (больше нуля)</summary>
        public decimal DiscountOrMarkup { get; set; }

        /// <summary>
        /// Null leaves the sum unset, which differs from an override of zero.
        /// </summary>
        public decimal? SumOverride { get; set; }

        public string Mark { get; set; }

        public Nomenclature Nomenclature { get; set; }

        public List<UserTax> Taxes { get; set; } = new List<UserTax>();
    }

    internal class UserModifier
    {
        public string Name { get; set; }

        public decimal Sum { get; set; }

        public ModifierTypeEnum Type { get; set; }

        public List<UserTax> Taxes { get; set; } = new List<UserTax>();
    }

    internal class UserPayment
    {
        public decimal Sum { get; set; }

        public PaymentTypeEnum PaymentType { get; set; }
    }

    /// <summary>Налог: вид, процент и сумма</summary>
    internal class UserTax
    {
        /// <summary>
        /// The tax type is a plain int here, not an enum.
        /// </summary>
        public int TaxType { get; set; }

        /// <summary>
        /// Percent is a decimal here but a byte? in TicketPosition and TicketModifier, so a value
        /// such as 12.5 has no exact counterpart there.
        /// </summary>
        public decimal Percent { get; set; }

        public decimal Sum { get; set; }
    }

    /// <summary>Единица измерения</summary>
    internal class Nomenclature
    {
        /// <summary>
        /// The code is a long here, while TicketPosition.UnitCode is a long? that may be null.
        /// </summary>
        public long Code { get; set; }
    }

    /// <summary>Чек, отправляемый в облако (api/check)</summary>
    internal class TicketRequest : TicketPayRequest
    {
    }

    internal class TicketPosition
    {
        public string PositionName { get; set; }

        public string PositionCode { get; set; }

        public string SectionCode { get; set; }

        public decimal Count { get; set; }

        public decimal Price { get; set; }

        /// <summary>
        /// Discount and Markup are two fields here, whereas UserPosition carries one signed
        /// DiscountOrMarkup.
        /// </summary>
        public decimal Discount { get; set; }

        public decimal Markup { get; set; }

        public bool IsStorno { get; set; }

        /// <summary>
        /// DiscountDeleted and MarkupDeleted are kept apart from IsStorno, so a position and its
        /// modifiers can be marked independently.
        /// </summary>
        public bool DiscountDeleted { get; set; }

        public bool MarkupDeleted { get; set; }

        public decimal Tax { get; set; }

        public int TaxType { get; set; }

        /// <summary>
        /// Null means no percent was given, which differs from a zero percent.
        /// </summary>
        public byte? TaxPercent { get; set; }

        public decimal? SumOverride { get; set; }

        public string Mark { get; set; }

        public long? UnitCode { get; set; }
    }

    internal class TicketModifier
    {
        public string Text { get; set; }

        public decimal Sum { get; set; }

        public decimal Percent { get; set; }

        public ModifierTypeEnum Type { get; set; }

        public bool IsStorned { get; set; }

        public decimal Tax { get; set; }

        public int TaxType { get; set; }

        public byte? TaxPercent { get; set; }
    }

    internal class TicketPayment
    {
        public decimal Sum { get; set; }

        public PaymentTypeEnum PaymentType { get; set; }
    }

    internal class TaxValue
    {
        public int Type { get; set; }

        public decimal Amount { get; set; }
    }

    /// <summary>Ответ на чек: номер чека в облаке (или автономный номер), смена, порядковый номер</summary>
    internal class TicketResponse
    {
        /// <summary>
        /// CheckNumber is the cloud's receipt number, while OfflineNumber holds the number assigned
        /// without a connection.
        /// </summary>
        public string CheckNumber { get; set; }

        public string OfflineNumber { get; set; }

        public DateTime DateTime { get; set; }

        public int ShiftNumber { get; set; }

        public int CheckOrderNumber { get; set; }

        /// <summary>
        /// Null when no offline period is reported.
        /// </summary>
        public DateTime? StartOfflineMode { get; set; }
    }
}
