using System;
using System.Collections;
using System.Linq;
using Newtonsoft.Json;

namespace DradaRex.Utils
{
    /// <summary>Проверки значений</summary>
    internal static class Check
    {
        public static bool IsNotNull(object value)
        {
            return value != null;
        }

        public static bool HasValue<T>(T? value) where T : struct
        {
            return value.HasValue;
        }
    }

    internal static class StringHelper
    {
        public static string Format(string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }

    internal static class CollectionHelper
    {
        /// <summary>Элементы через разделитель</summary>
        public static string Join(IEnumerable items, string separator)
        {
            return items == null ? string.Empty : string.Join(separator, items.Cast<object>());
        }

        /// <summary>Значение есть среди values</summary>
        public static bool IsIn<T>(T value, params T[] values)
        {
            return values.Contains(value);
        }
    }

    internal static class VersionHelper
    {
        /// <summary>Версия модуля печати для данного клиента облака</summary>
        public static string GetVersion(string client)
        {
            return typeof(VersionHelper).Assembly.GetName().Version.ToString();
        }
    }

    internal static class DebugStringExtensions
    {
        /// <summary>Объект в JSON для журнала</summary>
        public static string AsDebugString(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
