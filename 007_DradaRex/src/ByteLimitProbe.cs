using System;
using System.Threading;

/// <summary>Поиск границы.</summary>
internal static class ByteLimitProbe
{
  /// <summary>Наибольшее n от 1 до 255, для которого test(1..n) выполняется (0, если ни одного); останавливается по отмене.</summary>
  internal static byte FindLargestPassingCount(Func<byte, bool> test, CancellationTokenSource cancellation)
  {
    byte last = 0;
    for (int n = 1; n <= byte.MaxValue && !cancellation.IsCancellationRequested; n++)
    {
      if (!test((byte)n)) break;
      last = (byte)n;
    }
    return last;
  }
}
