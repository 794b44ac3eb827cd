using System;

/// <summary>Значение, которое вычисляется заново, когда старше срока (мс).</summary>
internal class TimedCachedValue<T>
{
  private readonly double lifetime;
  private readonly Func<T> factory;
  private T value;
  private DateTime computed = DateTime.MinValue;

  /// <param name="lifetime">Срок значения, мс.</param>
  /// <param name="factory">Вычисление значения.</param>
  /// <param name="computeNow">Вычислить сразу, а не при первом чтении.</param>
  internal TimedCachedValue(double lifetime, Func<T> factory, bool computeNow)
  {
    this.lifetime = lifetime;
    this.factory = factory;
    if (computeNow) Refresh();
  }

  /// <summary>Значение, вычисленное не раньше срока.</summary>
  internal T FreshValue
  {
    get
    {
      if (computed == DateTime.MinValue || (DateTime.Now - computed).TotalMilliseconds > lifetime) Refresh();
      return value;
    }
  }

  /// <summary>Значение уже вычислялось.</summary>
  internal bool IsComputed => computed != DateTime.MinValue;

  private void Refresh()
  {
    value = factory();
    computed = DateTime.Now;
  }
}
