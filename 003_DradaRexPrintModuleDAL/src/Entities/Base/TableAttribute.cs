using System;

namespace DradaRex.PrintModule.DAL.Entities.Base
{
	/// <summary>
	/// Имя таблицы сущности. sqlite-net признаёт только свой SQLite.TableAttribute, поэтому таблица называется по имени класса.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal class TableAttribute : Attribute
	{
		public string Name { get; }

		public TableAttribute(string name)
		{
			Name = name;
		}
	}
}
