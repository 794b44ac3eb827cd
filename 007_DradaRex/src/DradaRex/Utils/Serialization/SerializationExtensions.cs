/*
 * Joins any sequence into one string through string.Join.
 */
using System.Collections.Generic;

namespace DradaRex.Utils.Serialization
{
    /// <summary>Запись последовательностей строкой</summary>
    public static class SerializationExtensions
    {
        /// <summary>Элементы через разделитель</summary>
        public static string ArrayToString<T>(this IEnumerable<T> items, string separator)
        {
            // Each item is written by its ToString and a null item as empty; a null items sequence
            // throws ArgumentNullException.
            return string.Join(separator, items);
        }
    }
}
