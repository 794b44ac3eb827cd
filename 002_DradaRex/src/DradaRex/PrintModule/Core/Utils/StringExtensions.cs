/*
 * Emptiness checks that treat null as empty.
 */
using System.Collections;

namespace DradaRex.PrintModule.Core.Utils
{
    internal static class EmptinessExtensions
    {
        /// <summary>
        /// Null counts as empty; otherwise only the first element is requested.
        /// </summary>
        public static bool IsEmpty(this IEnumerable source) => source == null || !source.GetEnumerator().MoveNext();

        public static bool IsNotEmpty(this string value) => !string.IsNullOrEmpty(value);
    }
}
