/// <summary>Проверки на пустоту (продолжение).</summary>
internal static partial class nmdmji
{
  /// <summary>Объект задан (не null).</summary>
  internal static bool owaynj(object target) => target != null;
}
