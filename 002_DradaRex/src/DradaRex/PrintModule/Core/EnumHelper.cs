/*
 * Lists enum values without duplicates and, given a comparer, keeps only the values the comparer
 * accepts, sorted by that comparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Core
{
    internal static class EnumHelper
    {
        /// <summary>Значения перечисления без повторов (имена-двойники одного значения дают одно)</summary>
        public static IEnumerable<T> GetValues<T>() where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Distinct();
        }

        /// <summary>Значения перечисления, которые знает comparer, в его порядке</summary>
        public static IEnumerable<T> GetValues<T>(IComparer<T> comparer) where T : struct
        {
            return GetValues<T>().Where(value => Known(comparer, value)).OrderBy(value => value, comparer);
        }

        private static bool Known<T>(IComparer<T> comparer, T value)
        {
            try
            {
                // Comparing a value with itself is only a probe: a comparer that throws
                // KeyNotFoundException marks the value as unknown, so it is dropped instead of
                // breaking OrderBy.
                comparer.Compare(value, value);
                return true;
            }
            catch (KeyNotFoundException)
            {
                return false;
            }
        }
    }
}
