using System;
using System.Collections.Generic;
using System.Linq;

using Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance;

using DradaRex.Resources.Constants;
using DradaRex.Utils.Api;
using DradaRex.Utils.Config;
using DradaRex.Utils.Trivial;

namespace DradaRex.Utils.MyAttributes
{
    static partial class ExceptionThrower
    {
        internal static Substance<T> Substance<T>(T givenObject)
        {
            return new Substance<T>(givenObject);
        }

        internal static ComparableSubstance<T> Comparable<T>(T givenObject) where T : IComparable<T>
        {
            return new ComparableSubstance<T>(givenObject);
        }

        internal static PrimitiveTester<T> TestHasValue<T>(T givenObject)
        {
            return new Substance<T>(givenObject).CorruptedPTester();
        }

        internal static PrimitiveTester<T> TestHasNoValue<T>(T givenObject)
        {
            return new Substance<T>(givenObject).NoValueTester();
        }

        internal static PrimitiveTester<T> TestIsNull<T>(T givenObject)
        {
            return new Substance<T>(givenObject).NullTester();
        }

        internal static PrimitiveTester<T> TestExistence<T>(T givenObject)
        {
            return new Substance<T>(givenObject).Tester();
        }

        internal static PrimitiveTester<T> TestDigits<T>(T givenObject)
        {
            return new Substance<T>(givenObject).DigitTester();
        }

        internal static Set<T> Substance<T>(IQueryable<T> givenQueryable) where T : Business
        {
            return new QueryableSubstance<T>(givenQueryable).SetFactory();
        }

        internal static Set<T> Absence<T>(IQueryable<T> givenQueryable) where T : Business
        {
            return new QueryableSubstance<T>(givenQueryable).HaveGone();
        }

        internal static Sequence<T> Substance<T>(IEnumerable<T> givenEnumerable)
        {
            return new SequenceSubstance<T>(givenEnumerable).SequenceFactory();
        }

        internal static Sequence<T> Absence<T>(IEnumerable<T> givenEnumerable)
        {
            return new SequenceSubstance<T>(givenEnumerable).FireYeah();
        }

        internal static void ThrowCorruptedException<T>(Action myAction) where T : Exception
        {
            ThrowCorruptedException<HowdyheyException, T>
                (ex => (T)Activator.CreateInstance(typeof(T), ex.Message), myAction);
        }

        internal static void ThrowCorruptedException<S, E>(Func<S, E> exStroboscope, Action myAction)
            where S : HowdyheyException
            where E : Exception
        {
            ThrowCorruptedException<S, E>(myAction, exStroboscope);
        }
    }
}
