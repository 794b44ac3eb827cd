/*
 * Defines the print module's error types and a small guard. Cloud errors carry a code and a source
 * marker, and ApiGuard throws such an error when a Condition wrapping a boolean is false.
 * Condition factories take the flag as given, negated, or from a TimeSpan comparison. For example,
 * Condition.That(elapsed).LessThan(limit) is true only when elapsed is strictly below limit, so an
 * equal value fails.
 */
using System;
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule
{
    /// <summary>Ошибка облака для клиента облака кассы: код ошибки и источник (связь или ответ сервера)</summary>
    internal class ApiException : Core.Exceptions.ApiErrorException
    {
        /// <summary>
        /// Without a code the error becomes UnknownError and, through the next constructor, counts
        /// as a server error.
        /// </summary>
        public ApiException(string message) : this(message, ApiErrorCode.UnknownError)
        {
        }

        public ApiException(string message, ApiErrorCode code) : base(message, code)
        {
            ErrorSource = ApiExceptionErrorSourceType.Server;
        }

        /// <summary>
        /// Only this constructor lets the caller pick the source, for example Wcf, and keeps the
        /// inner exception.
        /// </summary>
        public ApiException(string message, ApiErrorCode code, ApiExceptionErrorSourceType source, Exception exception) : base(message, code, exception)
        {
            ErrorSource = source;
        }

        public ApiErrorCode ErrorCode
        {
            get { return ApiErrorCode; }
        }

        public ApiExceptionErrorSourceType ErrorSource { get; private set; }
    }

    /// <summary>Источник ошибки облака</summary>
    internal sealed class ApiExceptionErrorSourceType
    {
        /// <summary>Нет связи с сервером</summary>
        public static readonly ApiExceptionErrorSourceType Wcf = new ApiExceptionErrorSourceType();

        /// <summary>Сервер ответил ошибкой</summary>
        public static readonly ApiExceptionErrorSourceType Server = new ApiExceptionErrorSourceType();
    }

    /// <summary>Ошибка модуля печати</summary>
    internal class PrintModuleException : Exception
    {
        public PrintModuleException(string message) : base(message)
        {
        }

        public PrintModuleException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    /// <summary>Условие проверки</summary>
    internal sealed class Condition
    {
        /// <summary>
        /// Instances come only from the static factories, and Value never changes after creation.
        /// </summary>
        private Condition(bool value)
        {
            Value = value;
        }

        public bool Value { get; private set; }

        public static Condition Of(bool value)
        {
            return new Condition(value);
        }

        public static Condition Not(bool value)
        {
            return new Condition(!value);
        }

        public static Condition That(bool value)
        {
            return new Condition(value);
        }

        /// <summary>Условие на промежуток времени: <c>Condition.That(t).LessThan(limit)</c></summary>
        public static TimeSpanCondition That(TimeSpan value)
        {
            return new TimeSpanCondition(value);
        }

        internal sealed class TimeSpanCondition
        {
            private readonly TimeSpan value;

            public TimeSpanCondition(TimeSpan value)
            {
                this.value = value;
            }

            public Condition LessThan(TimeSpan limit)
            {
                return new Condition(value < limit);
            }
        }
    }

    internal static class ApiGuard
    {
        /// <summary>Бросает ошибку облака с данным кодом, если условие не выполнено</summary>
        public static void Enforce(Condition condition, ApiErrorCode code, string message)
        {
            // Enforce(Condition.Not(x), ...) therefore throws when x is true. The thrown error
            // always has the Server source, because it uses the two-argument constructor.
            if (!condition.Value)
            {
                throw new ApiException(message, code);
            }
        }
    }
}
