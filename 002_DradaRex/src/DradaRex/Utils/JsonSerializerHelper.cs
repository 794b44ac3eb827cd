/*
 * Serializes any object to JSON with Json.NET's default settings, the same call that AsDebugString
 * makes.
 */
using Newtonsoft.Json;

namespace DradaRex.Utils
{
    internal static class JsonSerializerHelper
    {
        public static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
