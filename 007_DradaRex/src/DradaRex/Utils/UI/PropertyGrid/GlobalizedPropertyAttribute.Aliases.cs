/*
 * Alias properties over two stored values: the four string aliases all read and write
 * DescriptionResourceKey, and the three Type aliases all read and write DisplayNameResourceType.
 */
using System;

namespace DradaRex.Utils.UI.PropertyGrid
{
	/// <summary>Имена, под которыми настройки устройств задают ключ описания и класс ресурсов.</summary>
	public partial class GlobalizedPropertyAttribute
	{
		/// <summary>
		/// Because the aliases share storage, setting two of them keeps only the last value
		/// assigned.
		/// </summary>
		public string DescriptionResourceName
		{
			get { return DescriptionResourceKey; }
			set { DescriptionResourceKey = value; }
		}

		public string ResourceName
		{
			get { return DescriptionResourceKey; }
			set { DescriptionResourceKey = value; }
		}

		public string descriptionResourceKey
		{
			get { return DescriptionResourceKey; }
			set { DescriptionResourceKey = value; }
		}

		public string DescriptionKey
		{
			get { return DescriptionResourceKey; }
			set { DescriptionResourceKey = value; }
		}

		/// <summary>
		/// Maps to DisplayNameResourceType, not to a separate description resource type.
		/// </summary>
		public Type ResourceType
		{
			get { return DisplayNameResourceType; }
			set { DisplayNameResourceType = value; }
		}

		public Type resourceType
		{
			get { return DisplayNameResourceType; }
			set { DisplayNameResourceType = value; }
		}

		public Type ResourceClass
		{
			get { return DisplayNameResourceType; }
			set { DisplayNameResourceType = value; }
		}
	}
}
