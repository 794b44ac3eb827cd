using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace DradaRex.Utils.UI.PropertyGrid
{
	internal class EnumTypeConverter : EnumConverter
	{
		private readonly Type _enumType;

		public EnumTypeConverter(Type type) : base(type)
		{
			_enumType = type;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			return destType == typeof(string);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			var customAttribute = (DescriptionAttribute)Attribute.GetCustomAttribute(_enumType.GetField(Enum.GetName(_enumType, value)), typeof(DescriptionAttribute));

			if (customAttribute != null)
				return customAttribute.Description;

			return value.ToString();
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
		{
			return srcType == typeof(string);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			FieldInfo[] fields = _enumType.GetFields();

			foreach (FieldInfo field in fields)
			{
				var customAttribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));

				if (customAttribute != null && (string)value == customAttribute.Description)
					return Enum.Parse(_enumType, field.Name);
			}

			return Enum.Parse(_enumType, (string)value);
		}
	}
}
