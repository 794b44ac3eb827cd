using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal class KeyPairTypeConverter<TKeyPairCreator> : StringConverter where TKeyPairCreator : IKeyPairCreator, new()
	{
		private readonly KeyValuePair<string, object>[] _pairs;

		public KeyPairTypeConverter()
		{
			var creator = new TKeyPairCreator();
			_pairs = creator.CreatePairs();
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			return destType == typeof(string);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			if (_pairs.All(kvp => (!Equals(value, kvp.Value))))
				return null;
			return _pairs.First(kvp => Equals(value, kvp.Value)).Key;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
		{
			return srcType == typeof(string);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value == null)
				return null;
			if (_pairs.All(kvp => (!value.Equals(kvp.Key))))
				return null;
			return _pairs.First(kvp => kvp.Key == value.ToString()).Value;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(_pairs.Select(kvp => kvp.Value).ToArray());
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			if (Shell.IsMono)
				return false;

			return true;
		}
	}
}
