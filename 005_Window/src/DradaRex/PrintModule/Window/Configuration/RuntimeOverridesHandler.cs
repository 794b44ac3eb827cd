using System;
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;

namespace DradaRex.PrintModule.Window.Configuration
{
	[Serializable]
	public class RuntimeOverridesHandler : IConfigurationSectionHandler
	{
		public object Create(object parent, object configContext, XmlNode section)
		{
			var serializer = new XmlSerializer(typeof(RuntimeOverrides), new XmlRootAttribute(section.Name));
			using (var reader = new XmlNodeReader(section))
				return serializer.Deserialize(reader);
		}
	}
}
