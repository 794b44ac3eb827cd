using System.Collections.Generic;

namespace DradaRex.PrintModule.Core.Modifier.Models
{
	internal abstract class ModelBase
	{
		public string Name { get; set; }
		public decimal Amount { get; set; }
		public List<ModifierItem> Modifiers { get; set; }

		public ModelBase()
		{
			Modifiers = new List<ModifierItem>();
		}
	}
}
