using Newtonsoft.Json;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal static class JsonUnKnowTypeExtensions
	{
		internal static string JsonSerialize<TType>(this TType objVal)
		{
			return (new JsonUnKnowType<TType>().Serialize(objVal));
		}

		internal static string JsonSerialize<TType>(this TType objVal, JsonSerializerSettings options)
		{
			return (new JsonUnKnowType<TType>(options).Serialize(objVal));
		}

		internal static string JsonSerialize<TType>(this TType objVal, bool intelliSenseFormat)
		{
			return (new JsonUnKnowType<TType>(intelliSenseFormat).Serialize(objVal));
		}


		internal static TType JsonDeserialize<TType>(this string textVal)
		{
			return (new JsonUnKnowType<TType>().DeserializeValue(textVal));
		}

		internal static TType JsonDeserialize<TType>(this string textVal, JsonSerializerSettings options)
		{
			return (new JsonUnKnowType<TType>(options).DeserializeValue(textVal));
		}
	}
}
