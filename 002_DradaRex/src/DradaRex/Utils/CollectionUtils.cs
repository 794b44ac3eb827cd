using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Infrastructure;

namespace DradaRex.Utils
{
    /// <summary>
    /// Проверки и запись коллекций.
    /// </summary>
    internal static class CollectionUtils
    {
        public static bool IsNotEmpty(IEnumerable items)
        {
            return items.IsNotEmpty();
        }

        /// <summary>Значения элементов через разделитель</summary>
        public static string Serialize<T>(this IEnumerable<T> items, Func<T, string> format, string separator)
        {
            return string.Join(separator, items.Select(format));
        }
    }

    /// <summary>
    /// Налоги операций.
    /// </summary>
    internal static class TaxUtils
    {
        /// <summary>Налоги, у которых задана налоговая группа</summary>
        public static IEnumerable<TaxValue> GetUsedTaxValues(IEnumerable<TaxValue> taxValues)
        {
            return taxValues.Where(taxValue => taxValue.TaxType != null);
        }
    }
}
