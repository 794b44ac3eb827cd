using System;
using System.Threading.Tasks;
using DradaRex.PrintModule.Core.Shtrih.Tags;

namespace DradaRex.PrintModule.Core.Infrastructure
{
    /// <summary>
    /// Налог операции: налоговая группа и сумма налога.
    /// </summary>
    internal class TaxValue
    {
        public TaxTypes TaxType { get; set; }

        public decimal Sum { get; set; }
    }

    /// <summary>
    /// Свойство операции, выдаваемое в результате.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class ResultPropertyAttribute : Attribute
    {
        public ResultPropertyAttribute(string name, ResultPropertyOptions options)
        {
            Name = name;
            Options = options;
        }

        public string Name { get; private set; }

        public ResultPropertyOptions Options { get; private set; }
    }

    /// <summary>
    /// Когда свойство выдаётся в результате.
    /// </summary>
    internal enum ResultPropertyOptions
    {
        Always,

        /// <summary>Если задано</summary>
        Conditional
    }

    /// <summary>
    /// Замер длительности участка кода: пишется в журнал по завершении.
    /// </summary>
    internal static class Profiler
    {
        public static IDisposable Measure(string name, string details)
        {
            return new Measurement(name, details);
        }

        private sealed class Measurement : IDisposable
        {
            private readonly string _name;
            private readonly string _details;
            private readonly DateTime _start = DateTime.Now;

            public Measurement(string name, string details)
            {
                _name = name;
                _details = details;
            }

            public void Dispose()
            {
                AppLog.WriteDebug("{0} {1}: {2} мс", _name, _details, (DateTime.Now - _start).TotalMilliseconds);
            }
        }
    }

    /// <summary>
    /// Выполнение в фоне.
    /// </summary>
    internal static class AsyncUtils
    {
        /// <summary>Выполняет действие в фоне, затем завершающее действие</summary>
        public static void Execute(Action action, Action finish)
        {
            Task.Run(() =>
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    AppLog.WriteWarning("Фоновое действие: {0}", e.Message);
                }
                finally
                {
                    finish();
                }
            });
        }
    }
}
