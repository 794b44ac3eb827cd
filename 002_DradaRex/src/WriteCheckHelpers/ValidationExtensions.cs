/*
 * Provides a fluent check chain. ValidateThat wraps a value in a target marked as passed, and each
 * condition method returns a new target whose flag is the old flag ANDed with its own test.
 * WithMessage throws SettingsValidationException with the given text if any step failed. Targets
 * are never changed in place, so a chain that does not end in WithMessage throws nothing.
 * ThrowArgumentException stands apart and throws for any message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Configuration.Exceptions;

namespace WriteCheckHelpers
{
    /// <summary>Проверяемое значение: условия накапливаются, <see cref="WithMessage"/> бросает ошибку проверки настроек, если какое-то не выполнено</summary>
    internal sealed class ValidationTarget<T>
    {
        internal ValidationTarget(T value, bool passed)
        {
            Value = value;
            Passed = passed;
        }

        internal T Value { get; private set; }

        internal bool Passed { get; private set; }

        internal ValidationTarget<T> And(bool condition)
        {
            // Once Passed is false it stays false: a later And(true) still yields false. Each
            // condition is still computed after an earlier failure.
            return new ValidationTarget<T>(Value, Passed && condition);
        }

        public void WithMessage(string message)
        {
            if (!Passed)
                throw new SettingsValidationException(message);
        }
    }

    internal static class ValidationExtensions
    {
        public static ValidationTarget<T> ValidateThat<T>(this T value)
        {
            return new ValidationTarget<T>(value, true);
        }

        public static ValidationTarget<string> IsNotEmpty(this ValidationTarget<string> target)
        {
            return target.And(!string.IsNullOrEmpty(target.Value));
        }

        public static ValidationTarget<T> IsNotEmpty<T>(this ValidationTarget<T> target) where T : IEnumerable
        {
            // Any() stops at the first element. A null value counts as empty, so IsNotEmpty fails
            // on null and IsEmpty passes.
            return target.And(target.Value != null && target.Value.Cast<object>().Any());
        }

        public static ValidationTarget<T> IsEmpty<T>(this ValidationTarget<T> target) where T : IEnumerable
        {
            return target.And(target.Value == null || !target.Value.Cast<object>().Any());
        }

        public static ValidationTarget<T> IsGreaterThanOrEqualTo<T>(this ValidationTarget<T> target, T limit) where T : IComparable<T>
        {
            return target.And(target.Value.CompareTo(limit) >= 0);
        }

        public static ValidationTarget<T> IsNotEqualTo<T>(this ValidationTarget<T> target, T other)
        {
            // The static object.Equals makes two nulls equal, so a null value checked against null
            // fails.
            return target.And(!Equals(target.Value, other));
        }

        public static ValidationTarget<T> IsNotIn<T>(this ValidationTarget<T> target, IEnumerable<T> values)
        {
            // Contains uses the default equality comparer of T.
            return target.And(!values.Contains(target.Value));
        }

        public static ValidationTarget<List<T>> DoesNotContain<T>(this ValidationTarget<List<T>> target, T item)
        {
            return target.And(!target.Value.Contains(item));
        }

        /// <summary>Бросает ArgumentException с этим текстом</summary>
        public static void ThrowArgumentException(this string message)
        {
            throw new ArgumentException(message);
        }
    }
}
