using System.Collections;

using DradaRex.Utils;

/// <summary>Проверки на пустоту; двойня — DradaRex.Utils.Util.</summary>
internal static partial class NullOrEmptyExtensions
{
  /// <summary>null, пустая строка или пустая коллекция.</summary>
  internal static bool IsNullOrEmptyCollection(this IEnumerable target) => Util.IsNullOrEmpty(target);
}
