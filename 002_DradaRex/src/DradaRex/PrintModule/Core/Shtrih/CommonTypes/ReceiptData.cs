/*
 * Plain data carriers that the command interceptor hands to the cashbox for sales, check closing
 * and check cancellation, plus a list of departments built from a fresh DepartmentSettings.
 * CasheboxManager collects SaleData during a check and, on CloseCheck, turns each sale into a
 * receipt position that takes the operation type of the closing data.
 */
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.Utils.Dictionaries;

namespace DradaRex.PrintModule.Core.Shtrih.CommonTypes
{
    /// <summary>Отделы ФР 1–16</summary>
    internal class DepartmentCollection : List<Department>
    {
        public DepartmentCollection()
            : base(new DepartmentSettings())
        {
        }
    }

    /// <summary>Продажа, которую перехватчик передаёт кассе</summary>
    internal class SaleData
    {
        public OperationTypeEnum OperationType { get; set; }

        /// <summary>
        /// Null becomes a four-byte zero array when CloseCheck turns the sale into a position.
        /// </summary>
        public byte[] Taxes { get; set; }

        /// <summary>
        /// The position amount is Quantity × Price rounded to two places away from zero, so 1.5 ×
        /// 0.05 = 0.075 becomes 0.08.
        /// </summary>
        public decimal Price { get; set; }

        public decimal Quantity { get; set; }

        /// <summary>
        /// Must not be null, because CloseCheck reads its Number.
        /// </summary>
        public Department Department { get; set; }

        /// <summary>Система налогообложения; null — кассы</summary>
        public byte? TaxationSystem { get; set; }

        public string Name { get; set; }
    }

    /// <summary>Закрытие чека, которое перехватчик передаёт кассе</summary>
    internal class CloseCheckData
    {
        public OperationTypeEnum OperationType { get; set; }

        public byte[] Taxes { get; set; }

        public decimal Discount { get; set; }

        public decimal[] Payments { get; set; }

        public string Text { get; set; }

        public decimal Rounding { get; set; }

        public string CustomerContact { get; set; }

        public byte? TaxationSystem { get; set; }

        public decimal[] TaxSums { get; set; }
    }

    /// <summary>Аннулирование чека, которое перехватчик передаёт кассе</summary>
    internal class CancelCheckData
    {
        public OperationTypeEnum OperationType { get; set; }

        public string Cashier { get; set; }
    }
}
