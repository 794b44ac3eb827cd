using System;
using DradaRex.Utils;

namespace DradaRex.Resources.Customize
{
    internal static class Customize
    {
        internal static bool IsNull<T>(this T target)
        {
            return target == null;
        }

        internal static bool IsNotNull<T>(this T target)
        {
            return target != null;
        }

        /// <summary>Есть значение: не null и не пусто.</summary>
        internal static bool IsSome<T>(this T target)
        {
            return !IsNone(target);
        }

        /// <summary>Нет значения: null, пустая строка или пустая коллекция.</summary>
        internal static bool IsNone<T>(this T target)
        {
            return Util.IsNullOrEmpty(target);
        }

        internal static string MakeMeHappen(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>Тип приводим к <typeparamref name="T"/>.</summary>
        internal static bool Is<T>(this Type type)
        {
            return typeof(T).IsAssignableFrom(type);
        }
    }
}
