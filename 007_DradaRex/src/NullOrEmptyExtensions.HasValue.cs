/// <summary>Проверки на пустоту (продолжение).</summary>
internal static partial class NullOrEmptyExtensions
{
  /// <summary>Значение есть: объект задан, строка или коллекция не пусты.</summary>
  internal static bool HasContent(object target) => target is System.Collections.IEnumerable items ? !IsNullOrEmptyCollection(items) : target != null;

  /// <summary>Объект задан (не null).</summary>
  internal static bool Has(object target) => target != null;

  /// <summary>null или пустая коллекция.</summary>
  internal static bool IsEmpty(System.Collections.IEnumerable target) => IsNullOrEmptyCollection(target);

  /// <summary>Значение есть: объект задан, строка не пустая.</summary>
  internal static bool IsNotNullOrEmptyString(object target) => target is string text ? text.Length > 0 : target != null;
}
