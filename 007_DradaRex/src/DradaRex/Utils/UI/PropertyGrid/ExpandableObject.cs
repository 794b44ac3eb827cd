using System;
using System.ComponentModel;

namespace DradaRex.Utils.UI.PropertyGrid
{
	/// <summary>
	/// Вложенный объект настроек, который таблица свойств раскрывает (конвертер задают свойства, что его держат:
	/// конвертер на самом типе Json.NET взял бы для записи в строку, и в файле настроек осталось бы одно имя).
	/// </summary>
	[Serializable]
	public class ExpandableObject : CustomTypeDescriptor
	{
	}

	/// <summary>Настройки соединения, которые таблица свойств раскрывает (база SerialPortConfiguration).</summary>
	[Serializable]
	public class UnicodeConfiguration : ExpandableObject
	{
	}

	/// <summary>Набор значений свойства с описаниями.</summary>
	internal interface ITableValuesProvider
	{
		System.Collections.Generic.KeyValuePair<string, object>[] GetValues();
	}

	/// <summary>Выбор значения свойства из набора <typeparamref name="TProvider"/>: показывается описание, хранится значение.</summary>
	internal class TableValuesTypeConverter<TProvider> : TypeConverter where TProvider : ITableValuesProvider, new()
	{
		private readonly System.Collections.Generic.KeyValuePair<string, object>[] values = new TProvider().GetValues();

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) => true;

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) => true;

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) =>
			new StandardValuesCollection(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(values, v => v.Value)));

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			foreach (var pair in values)
				if (Equals(pair.Key, value))
					return pair.Value;
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
				foreach (var pair in values)
					if (Equals(pair.Value, value))
						return pair.Key;
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
