using System;
using System.ComponentModel;
using System.Resources;

namespace DradaRex.Utils.UI.PropertyGrid
{
	public class CustomTypeDescriptor : ICustomTypeDescriptor
	{
		private PropertyDescriptorCollection _originalPropCollection;

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			if (_originalPropCollection == null)
			{
				var actualProperties = TypeDescriptor.GetProperties(this, attributes, true);
				_originalPropCollection = new PropertyDescriptorCollection(null);
				foreach (PropertyDescriptor oProp in actualProperties)
					_originalPropCollection.Add(new CustomPropertyDescriptor(oProp));
			}

			return _originalPropCollection;
		}

		public PropertyDescriptorCollection GetProperties()
		{
			if (_originalPropCollection == null)
			{
				var actualProperties = TypeDescriptor.GetProperties(this, true);
				_originalPropCollection = new PropertyDescriptorCollection(null);
				foreach (PropertyDescriptor oProp in actualProperties)
					_originalPropCollection.Add(new CustomPropertyDescriptor(oProp));
			}

			return _originalPropCollection;
		}

		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}
	}
}
