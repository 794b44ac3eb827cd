/// <summary>Приведение объекта к типу.</summary>
internal static class ObjectCast
{
  internal static T CastTo<T>(object value) => (T)value;
}
