using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.Utils
{
    internal static class EnumeratorExt
    {
        internal static object Next(this IEnumerator enumerator)
        {
            if (enumerator.MoveNext()) return enumerator.Current;
            throw new EndOfEnumerationException();
        }

        internal static bool MoveNextAll<T>(this IEnumerable<IEnumerator<T>> enumerators)
        {
            return enumerators.All(enumerator => enumerator.MoveNext());
        }

        internal static List<T> GetCurrents<T>(this IEnumerable<IEnumerator<T>> enumerators)
        {
            return enumerators.Select(enumerator => enumerator.Current).ToList();
        }
    }
}
