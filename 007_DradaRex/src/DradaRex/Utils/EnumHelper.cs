using System;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.Utils
{
    /// <summary>Значения перечисления без повторов (синонимы одного значения — одно значение)</summary>
    internal static class EnumHelper
    {
        public static IEnumerable<T> GetValues<T>() where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>().Distinct().ToList();
        }

        public static IEnumerable<T> GetValues<T>(IComparer<T> comparer) where T : struct
        {
            return GetValues<T>().OrderBy(value => value, comparer).ToList();
        }
    }
}
