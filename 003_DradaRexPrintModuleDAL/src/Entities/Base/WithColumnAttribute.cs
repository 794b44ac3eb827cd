/*
 * Marks a property with a default column value, which is stored as an object and exposed read-only
 * through DefaultValue.
 */
using System;

namespace DradaRex.PrintModule.DAL.Entities.Base
{
	/// <summary>
	/// Значение столбца по умолчанию.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	internal class WithColumnAttribute : Attribute
	{
		public object DefaultValue { get; }

		public WithColumnAttribute(object defaultValue)
		{
			DefaultValue = defaultValue;
		}
	}
}
