using System.Collections.Generic;

namespace DradaRex.Site.Areas.Admin.Utils
{
    internal static class DictionaryExt
    {
        internal static T AddOrGet<TK, T>(this IDictionary<TK, T> collection, TK key)
        {
            return collection.AddOrGet(key, default(T));
        }
        internal static T AddOrGet<TK, T>(this IDictionary<TK, T> collection, TK key, T value)
        {
            T result;
            if (collection.TryGetValue(key, out result) == false)
                return collection[key] = value;
            return result;
        }
        internal static T AddOrGetStrong<TK, T>(this IDictionary<TK, T> collection, TK key) where T : class, new()
        {
            T result;
            if (collection.TryGetValue(key, out result) == false)
                return collection[key] = new T();
            return result;
        }

        internal static IDictionary<TK, T> Add<TK, T>(this IDictionary<TK, T> collection, TK key, T value)
        {
            return AddOrGet(collection, new KeyValuePair<TK, T>(key, value));
        }

        internal static IDictionary<TK, T> AddOrGet<TK, T>(this IDictionary<TK, T> collection, KeyValuePair<TK, T> item)
        {
            if (item.Key.IsNullOrEmpty() == false) collection[item.Key] = item.Value;
            return collection;
        }

        internal static IDictionary<TK, T> AddOrGet<TK, T>(this IDictionary<TK, T> collection, IDictionary<TK, T> items)
        {
            foreach (var item in items) AddOrGet(collection, item);
            return collection;
        }
    }
}
