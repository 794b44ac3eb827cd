/*
 * Builds fluent checks of the form Validate.That(...).OrThrow<TException>(message). A boolean
 * condition, or an IComparable value compared against a bound, is reduced to a pass/fail
 * ValidationResult, and that result throws the requested exception type only when the check
 * failed.
 */
using System;

namespace DradaRex.PrintModule.Core.Shtrih.Storage.Tables
{
    /// <summary>Проверка содержимого таблиц: условие или значение, затем исключение с сообщением, если оно не выполнено</summary>
    internal static class Validate
    {
        public static IValidationResult That(bool condition)
        {
            return new ValidationResult(condition);
        }

        public static Validation<T> That<T>(T value) where T : IComparable<T>
        {
            return new Validation<T>(value);
        }
    }

    /// <summary>Проверяемое значение</summary>
    internal class Validation<T> where T : IComparable<T>
    {
        private readonly T value;

        public Validation(T value)
        {
            this.value = value;
        }

        public IValidationResult NotLessThan(T min)
        {
            // The bound is inclusive: a value equal to min passes, because CompareTo returns 0.
            return new ValidationResult(value.CompareTo(min) >= 0);
        }

        public IValidationResult NotGreaterThan(T max)
        {
            return new ValidationResult(value.CompareTo(max) <= 0);
        }
    }

    /// <summary>Итог проверки</summary>
    internal interface IValidationResult
    {
        /// <summary>Бросает исключение с сообщением, если проверка не прошла</summary>
        void OrThrow<TException>(string message) where TException : Exception;
    }

    internal class ValidationResult : IValidationResult
    {
        private readonly bool passed;

        public ValidationResult(bool passed)
        {
            this.passed = passed;
        }

        public void OrThrow<TException>(string message) where TException : Exception
        {
            if (!passed)
                throw (TException)Activator.CreateInstance(typeof(TException), message);
        }
    }

    /// <summary>Таблица не прошла проверку</summary>
    internal class ValidationException : DradaRex.Utils.Conditions.ValidationException
    {
        public ValidationException(string message) : base(message)
        {
        }
    }
}
