/*
 * AddItem adds an item and returns the same collection, so several additions can be chained in one
 * expression.
 */
using System.Collections.Generic;

namespace DradaRex
{
    /// <summary>
    /// Добавление в коллекцию цепочкой.
    /// </summary>
    internal static class CollectionExt
    {
        public static ICollection<T> AddItem<T>(this ICollection<T> collection, T item)
        {
            collection.Add(item);
            return collection;
        }
    }
}
