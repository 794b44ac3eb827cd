using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Modifier.Models
{
	internal abstract class ModifierModel : ModelBase
	{
		public abstract ModifierTypeEnum ModifierType { get; }
	}
}
