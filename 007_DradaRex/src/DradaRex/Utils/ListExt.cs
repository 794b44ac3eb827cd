using System.Collections;
using System.Collections.Generic;

namespace DradaRex.Utils
{
    internal static class ListExt
    {
        internal static object[] ToObjectArray(this IList list)
        {
            var count = list.Count;
            var result = new object[count];

            for (var index = 0; index < count; index++)
            {
                result[index] = list[index];
            }
            return result;
        }

        internal static IList AddRange<T>(this IList list, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                list.Add(item);
            }
            return list;
        }

        internal static bool IsLongerThan<T>(this List<T> list, int count) where T : class
        {
            return list.Count > count;
        }

        internal static bool IsNotLongerThan<T>(this List<T> list, int count) where T : class
        {
            return IsLongerThan(list, count) == false;
        }
    }
}
