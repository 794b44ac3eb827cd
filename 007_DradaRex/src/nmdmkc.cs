using System.Collections.Generic;

/// <summary>
/// Склейка строк последовательности через разделитель.
/// </summary>
internal static class nmdmkc
{
  internal static string tuxgwq<T>(IEnumerable<T> items, string separator) => string.Join(separator, items);
}
