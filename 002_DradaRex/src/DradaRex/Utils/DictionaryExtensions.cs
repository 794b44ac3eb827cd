using System;
using System.Collections.Generic;

namespace DradaRex.Utils
{
    /// <summary>
    /// Запись и чтение словарей.
    /// </summary>
    internal static class DictionaryExtensions
    {
        /// <summary>Добавляет значение; если ключ есть — заменяет значение тем, что из него делает update</summary>
        public static void TryAdd<TKey, TValue>(this IDictionary<TKey, TValue> items, TKey key, TValue value, Func<TValue, TValue> update)
        {
            TValue current;
            items[key] = items.TryGetValue(key, out current) ? update(current) : value;
        }

        /// <summary>Добавляет значение; если ключ есть — меняет значение действием update</summary>
        public static void TryAdd<TKey, TValue>(this IDictionary<TKey, TValue> items, TKey key, TValue value, Action<TValue> update)
        {
            TValue current;
            if (items.TryGetValue(key, out current))
                update(current);
            else
                items.Add(key, value);
        }

        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> items, TKey key, TValue defaultValue)
        {
            TValue value;
            return items.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}
