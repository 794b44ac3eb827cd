using System;
using System.ComponentModel;
using System.Resources;

namespace DradaRex.Utils.UI.PropertyGrid
{
	public class CustomPropertyDescriptor : PropertyDescriptor
	{
		private readonly PropertyDescriptor _oPropDesc;
		private string _displayName = "";
		private string _description = "";

		public CustomPropertyDescriptor(PropertyDescriptor pDescr) : base(pDescr)
		{
			_oPropDesc = pDescr;
		}

		public override bool CanResetValue(object component)
		{
			return _oPropDesc.CanResetValue(component);
		}

		public override Type ComponentType
		{
			get { return _oPropDesc.ComponentType; }
		}

		public override string DisplayName
		{
			get
			{
				Type resType = null;
				var key = "";

				foreach (Attribute attr in _oPropDesc.Attributes)
				{
					if (attr.GetType() != typeof(GlobalizedPropertyAttribute))
						continue;

					key = ((GlobalizedPropertyAttribute)attr).DisplayNameResourceKey;
					resType = ((GlobalizedPropertyAttribute)attr).DisplayNameResourceType;
				}

				if (resType == null || string.IsNullOrEmpty(key))
				{
					_displayName = _oPropDesc.DisplayName;
					return _displayName;
				}

				var result = new ResourceManager(resType).GetString(key);
				_displayName = result ?? _oPropDesc.DisplayName;

				return _displayName;
			}
		}

		public override string Description
		{
			get
			{
				Type resType = null;
				var key = "";

				foreach (Attribute attr in _oPropDesc.Attributes)
				{
					if (attr.GetType() != typeof(GlobalizedPropertyAttribute))
						continue;

					key = ((GlobalizedPropertyAttribute)attr).DescriptionResourceKey;
					resType = ((GlobalizedPropertyAttribute)attr).DisplayNameResourceType;
				}

				if (resType == null || string.IsNullOrEmpty(key))
				{
					_description = _oPropDesc.Description;
					return _description;
				}

				var result = new ResourceManager(resType).GetString(key);
				_description = result ?? _oPropDesc.Description;

				return _description;
			}
		}

		public override object GetValue(object component)
		{
			return _oPropDesc.GetValue(component);
		}

		public override bool IsReadOnly
		{
			get { return _oPropDesc.IsReadOnly; }
		}

		public override string Name
		{
			get { return _oPropDesc.Name; }
		}

		public override Type PropertyType
		{
			get { return _oPropDesc.PropertyType; }
		}

		public override void ResetValue(object component)
		{
			_oPropDesc.ResetValue(component);
		}

		public override bool ShouldSerializeValue(object component)
		{
			return _oPropDesc.ShouldSerializeValue(component);
		}

		public override void SetValue(object component, object value)
		{
			_oPropDesc.SetValue(component, value);
		}
	}
}
