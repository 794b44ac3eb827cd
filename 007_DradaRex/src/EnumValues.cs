/*
 * Returns every value of enum T as an array, in underlying-value order.
 */
using System;
using System.Linq;

/// <summary>Значения перечисления.</summary>
internal static class EnumValues
{
  internal static T[] GetEnumValues<T>() where T : struct => Enum.GetValues(typeof(T)).Cast<T>().ToArray();
}
