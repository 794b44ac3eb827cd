using System.Collections.Generic;

/// <summary>
/// Склейка строк последовательности через разделитель.
/// </summary>
internal static class SequenceJoiner
{
  internal static string JoinWithSeparator<T>(IEnumerable<T> items, string separator) => string.Join(separator, items);
}
