/*
 * Thin wrappers: Comparables maps CompareTo signs to relations, Sequences tests membership with
 * Contains, and PowerOfGrey tests IQueryable emptiness with Any.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{
    static class Comparables
    {
        /// <summary>
        /// CompareTo is called on left, so a null reference left throws; IsGreater(5, 3) is true
        /// because 5.CompareTo(3) is positive.
        /// </summary>
        internal static bool IsGreater<R>(R left, R right) where R : IComparable<R>
        {
            return left.CompareTo(right) > 0;
        }

        internal static bool IsLess<R>(R left, R right) where R : IComparable<R>
        {
            return left.CompareTo(right) < 0;
        }

        internal static bool IsGreaterOrEqual<R>(R left, R right) where R : IComparable<R>
        {
            return left.CompareTo(right) >= 0;
        }

        internal static bool IsLessOrEqual<R>(R left, R right) where R : IComparable<R>
        {
            return left.CompareTo(right) <= 0;
        }

        internal static bool AreEqual<R>(R left, R right) where R : IComparable<R>
        {
            return left.CompareTo(right) == 0;
        }

        internal static bool AreNotEqual<R>(R left, R right) where R : IComparable<R>
        {
            return left.CompareTo(right) != 0;
        }
    }

    static class Sequences
    {
        /// <summary>
        /// Contains uses the default equality comparer for R, or the collection's own Contains when
        /// it has one.
        /// </summary>
        internal static bool IsIncluded<R>(R value, IEnumerable<R> list)
        {
            return list.Contains(value);
        }

        internal static bool IsExcluded<R>(R value, IEnumerable<R> list)
        {
            return !list.Contains(value);
        }
    }

    static class PowerOfGrey
    {
        /// <summary>
        /// Any runs the query through its provider, so each call may reach the data source again.
        /// </summary>
        internal static bool IfIToldYouAreNone<R>(IQueryable<R> of)
        {
            return !of.Any();
        }

        internal static bool IfIToldYouAreSome<R>(IQueryable<R> of)
        {
            return of.Any();
        }
    }
}
