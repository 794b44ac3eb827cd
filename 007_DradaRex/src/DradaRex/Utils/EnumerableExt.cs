using System;
using System.Collections;

namespace DradaRex.Utils
{
    internal static class EnumerableExt
    {
        internal static bool IsEmpty(this IEnumerable collection)
        {
            return collection.GetEnumerator().MoveNext() == false;
        }

        internal static void ForEach<T>(this IEnumerable collection, Action<T> action)
        {
            foreach (T item in collection)
            {
                action(item);
            }
        }
    }
}
