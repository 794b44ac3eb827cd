using System;
using System.Collections.Generic;

/// <summary>Проверки значений: условие, затем исключение, если оно не выполнено.</summary>
internal static class ValueCheck
{
  /// <summary>Проверка значения.</summary>
  internal static Subject<T> CheckThat<T>(T value) => new Subject<T>(value);

  /// <summary>Значение задано (не null).</summary>
  internal static ValueCheckResult CheckNotNull<T>(T value) where T : class => new ValueCheckResult(value != null);

  /// <summary>Условие истинно.</summary>
  internal static ValueCheckResult CheckCondition(bool condition) => new ValueCheckResult(condition);

  internal sealed class Subject<T>
  {
    private readonly T value;

    internal Subject(T value)
    {
      this.value = value;
    }

    /// <summary>Равно ожидаемому.</summary>
    internal ValueCheckResult EqualTo(T expected) => new ValueCheckResult(EqualityComparer<T>.Default.Equals(value, expected));

    /// <summary>Не меньше границы.</summary>
    internal ValueCheckResult AtLeast(T minimum) => new ValueCheckResult(Comparer<T>.Default.Compare(value, minimum) >= 0);

    /// <summary>Бросает DeviceExchangeException(message), если значение не true.</summary>
    internal void kpgvjp(string message) => new ValueCheckResult(Equals(value, true)).kpgvjp(message);
  }
}

/// <summary>Итог проверки: бросает исключение, если проверка не прошла.</summary>
internal class ValueCheckResult
{
  private readonly bool passed;

  internal ValueCheckResult(bool passed)
  {
    this.passed = passed;
  }

  /// <summary>Бросает TException(code, message).</summary>
  internal void ypqhpq<TException>(int code, string message) where TException : Exception
  {
    if (!passed) throw (TException)Activator.CreateInstance(typeof(TException), code, message);
  }

  /// <summary>Бросает TException(message, inner).</summary>
  internal void ypqhpq<TException>(string message, Exception inner) where TException : Exception
  {
    if (!passed) throw (TException)Activator.CreateInstance(typeof(TException), message, inner);
  }

  /// <summary>Бросает TException(message, null).</summary>
  internal void ypqhpq<TException>(string message) where TException : Exception
  {
    ypqhpq<TException>(message, null);
  }

  /// <summary>Бросает DeviceExchangeException(message, inner).</summary>
  internal void kpgvjp(string message, Exception inner = null)
  {
    ypqhpq<DeviceExchangeException>(message, inner);
  }
}

/// <summary>Ошибка обмена с устройством.</summary>
internal class DeviceExchangeException : Exception
{
  public DeviceExchangeException(string message, Exception inner) : base(message, inner) { }
}
