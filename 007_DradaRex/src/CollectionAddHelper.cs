/*
 * Two bgukdo overloads add one item or a sequence to a collection and return that same collection,
 * typed as the caller's list type.
 */
using System.Collections.Generic;

/// <summary>Добавление в список с возвратом списка.</summary>
internal static class CollectionAddHelper
{
  internal static TList bgukdo<TList, T>(TList list, T item) where TList : ICollection<T>
  {
    list.Add(item);
    return list;
  }

  internal static TList bgukdo<TList, T>(TList list, IEnumerable<T> items) where TList : ICollection<T>
  {
    foreach (var item in items)
      list.Add(item);
    return list;
  }
}
