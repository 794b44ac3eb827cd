/*
 * Thin extension wrappers around Json.NET and string.Join. Serialization and deserialization use
 * settings supplied by the caller. Sequences are joined into one string, either as they are or
 * after each item is first passed through a formatter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace DradaRex.Utils.Extensions
{
    internal static class JsonExtensions
    {
        public static string ToJson(this object value, JsonSerializerSettings settings)
        {
            return JsonConvert.SerializeObject(value, settings);
        }

        public static T JsonTo<T>(this string json, JsonSerializerSettings settings)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }

        public static string JoinToSingleString<T>(this IEnumerable<T> items, string separator)
        {
            return string.Join(separator, items);
        }

        /// <summary>
        /// Each item passes through format before joining. For example, items 1 and 2 with format x
        /// =&gt; "#" + x and separator ", " give "#1, #2".
        /// </summary>
        public static string JoinToSingleString<T>(this IEnumerable<T> items, Func<T, string> format, string separator)
        {
            return string.Join(separator, items.Select(format));
        }
    }
}
