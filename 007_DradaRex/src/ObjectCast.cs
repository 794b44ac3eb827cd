/// <summary>Приведение объекта к типу.</summary>
internal static class ObjectCast
{
  internal static T rnhxfy<T>(object value) => (T)value;
}
