using System;
using System.Linq;
using DradaRex.PrintModule.Core.Infrastructure;

namespace DradaRex.PrintModule.Core.Common
{
    /// <summary>
    /// Расчёт налогов, включённых в сумму.
    /// </summary>
    internal static class TaxCalculator
    {
        /// <summary>Сумма налога каждой группы, включённого в сумму документа</summary>
        public static void Calculate(decimal amount, decimal totalAmount, TaxValue[] taxValues)
        {
            foreach (var taxValue in taxValues.Where(value => value.TaxType != null))
                taxValue.Sum = Included(amount, taxValue.TaxType.Rate);
        }

        /// <summary>Налог по ставке rate, включённый в сумму</summary>
        public static decimal Included(decimal sum, decimal rate)
        {
            return Math.Round(sum * rate / (100 + rate), 2, MidpointRounding.AwayFromZero);
        }
    }
}
