using System.Collections.Generic;

internal static partial class ValueChoiceHelper
{
  /// <summary>Значение равно одному из перечисленных.</summary>
  internal static bool IsOneOf<T>(T value, T[] values)
  {
    foreach (var item in values)
    {
      if (EqualityComparer<T>.Default.Equals(value, item)) return true;
    }
    return false;
  }
}

internal static partial class ValueChoiceHelper
{
  /// <summary>Значение, а если его нет — замена.</summary>
  internal static T ValueOrFallback<T>(T value, T fallback) where T : class => value ?? fallback;
}

internal static partial class ValueChoiceHelper
{
  /// <summary>Название для печати, а если оно пустое — замена.</summary>
  internal static string SuitableForPrintName(string name, string defaultName) => string.IsNullOrWhiteSpace(name) ? defaultName : name;
}
