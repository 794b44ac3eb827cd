using System;

namespace DradaRex.Utils.UI.PropertyGrid
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public partial class GlobalizedPropertyAttribute : Attribute
	{
		private Type _displayNameResourceType;
		private string _ddescriptionResourceKey;

		private string _displayNameResourceKey = "";
		private string _ddescriptionResourceKei = "";

		public GlobalizedPropertyAttribute(string key)
		{
			_displayNameResourceKey = key;
		}

		public string DisplayNameResourceKey
		{
			get { return _displayNameResourceKey; }
			set { _displayNameResourceKey = value; }
		}

		public string DescriptionResourceKey
		{
			get { return _ddescriptionResourceKei; }
			set { _ddescriptionResourceKei = value; }
		}

		public Type DisplayNameResourceType
		{
			get { return _displayNameResourceType; }
			set { _displayNameResourceType = value; }
		}

		public string DescriptionResourceType
		{
			get { return _ddescriptionResourceKey; }
			set { _ddescriptionResourceKey = value; }
		}
	}
}
