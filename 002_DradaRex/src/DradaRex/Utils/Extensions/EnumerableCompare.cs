/*
 * Compares two sequences element by element using SequenceEqual's default equality. Two nulls
 * count as equal, and a single null against any sequence counts as unequal.
 */
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.Utils.Extensions
{
    internal static class EnumerableCompare
    {
        /// <summary>Последовательности равны поэлементно (обе null — тоже)</summary>
        public static bool AreEqual<T>(IEnumerable<T> first, IEnumerable<T> second)
        {
            if (first == null || second == null)
                return first == null && second == null;
            return first.SequenceEqual(second);
        }
    }
}
