using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal class BinaryUnKnowType : IUnKnowType
	{
		private readonly BinaryFormatter _binaryFormatter;

		internal BinaryUnKnowType()
		{
			_binaryFormatter = new BinaryFormatter();
		}

		private BinaryFormatter BinaryFormatter => _binaryFormatter;

		public string Serialize(object objVal)
		{
			using (var memStream = new MemoryStream())
			{
				BinaryFormatter.Serialize(memStream, objVal);

				return System.Convert.ToBase64String(memStream.ToArray());
			}
		}

		public object Deserialize(string textVal)
		{
			using (var memStream = new MemoryStream(System.Convert.FromBase64String(textVal)))
			{
				return BinaryFormatter.Deserialize(memStream);
			}
		}
	}
}
