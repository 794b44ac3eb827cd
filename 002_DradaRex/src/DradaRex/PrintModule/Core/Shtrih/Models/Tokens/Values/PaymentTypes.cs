/*
 * Fixed lists for the register: sections 1–16 as bytes, payment types with codes 1–4, and one
 * payment entry per type. Each constructor fills the full range, so every new instance starts
 * complete.
 */
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Core.Shtrih.Models.Tokens.Values
{
    /// <summary>Отделы ФР (1–16)</summary>
    internal class SectionDictionary : List<byte>
    {
        /// <summary>
        /// Range(1, 16) yields 1 through 16, and every one of these values fits in a byte.
        /// </summary>
        public SectionDictionary()
            : base(Enumerable.Range(1, 16).Select(number => (byte)number))
        {
        }
    }

    /// <summary>Вид оплаты ФР</summary>
    internal class PaymentType
    {
        public int Code { get; set; }
    }

    /// <summary>Виды оплаты ФР (1 — наличные, 2–4)</summary>
    internal class PaymentTypeDictionary : List<PaymentType>
    {
        public PaymentTypeDictionary()
            : base(Enumerable.Range(1, 4).Select(code => new PaymentType { Code = code }))
        {
        }
    }

    /// <summary>Оплата одним видом оплаты</summary>
    internal class PaymentEntry
    {
        public PaymentType PaymentType { get; set; }

        public decimal Received { get; set; }

        public decimal Amount { get; set; }

        public decimal Total { get; set; }
    }
}
