using Newtonsoft.Json;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal class JsonUnKnowType<TType> : IUnKnowType, IGenericUnKnowType<TType>
	{
		private readonly JsonSerializerSettings _jsonOptions;

		internal JsonUnKnowType()
		{
			_jsonOptions = new JsonSerializerSettings();
		}

		internal JsonUnKnowType(JsonSerializerSettings options)
		{
			_jsonOptions = options;
		}

		internal JsonUnKnowType(bool intelliSenseFormat) : this()
		{
			if (!intelliSenseFormat)
				return;
			JsonOptions.Formatting = Formatting.Indented;
		}

		internal JsonSerializerSettings JsonOptions => _jsonOptions;

		public string Serialize(object objVal)
		{
			return JsonConvert.SerializeObject(objVal, JsonOptions);
		}

		public object Deserialize(string textVal)
		{
			return JsonConvert.DeserializeObject(textVal, JsonOptions);
		}

		public string Serialize(TType objVal)
		{
			return (Serialize((object)objVal));
		}

		public TType DeserializeValue(string textVal)
		{
			return (TType)(JsonConvert.DeserializeObject(textVal, typeof(TType), JsonOptions));
		}
	}
}
