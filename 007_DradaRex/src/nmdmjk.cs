/// <summary>Приведение объекта к типу.</summary>
internal static class nmdmjk
{
  internal static T rnhxfy<T>(object value) => (T)value;
}
