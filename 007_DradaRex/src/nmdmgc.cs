using System;
using System.Collections.Generic;

/// <summary>Проверки значений: условие, затем исключение, если оно не выполнено.</summary>
internal static class nmdmgc
{
  /// <summary>Проверка значения.</summary>
  internal static Subject<T> shrmrm<T>(T value) => new Subject<T>(value);

  /// <summary>Значение задано (не null).</summary>
  internal static nmdmgi shrmrp<T>(T value) where T : class => new nmdmgi(value != null);

  /// <summary>Условие истинно.</summary>
  internal static nmdmgi shrmrn(bool condition) => new nmdmgi(condition);

  internal sealed class Subject<T>
  {
    private readonly T value;

    internal Subject(T value)
    {
      this.value = value;
    }

    /// <summary>Равно ожидаемому.</summary>
    internal nmdmgi cdktfu(T expected) => new nmdmgi(EqualityComparer<T>.Default.Equals(value, expected));

    /// <summary>Не меньше границы.</summary>
    internal nmdmgi cdktgb(T minimum) => new nmdmgi(Comparer<T>.Default.Compare(value, minimum) >= 0);

    /// <summary>Бросает nmdmfw(message), если значение не true.</summary>
    internal void kpgvjp(string message) => new nmdmgi(Equals(value, true)).kpgvjp(message);
  }
}

/// <summary>Итог проверки: бросает исключение, если проверка не прошла.</summary>
internal class nmdmgi
{
  private readonly bool passed;

  internal nmdmgi(bool passed)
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

  /// <summary>Бросает nmdmfw(message, inner).</summary>
  internal void kpgvjp(string message, Exception inner = null)
  {
    ypqhpq<nmdmfw>(message, inner);
  }
}

/// <summary>Ошибка обмена с устройством.</summary>
internal class nmdmfw : Exception
{
  public nmdmfw(string message, Exception inner) : base(message, inner) { }
}
