using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Modifier.Models
{
	internal class PlusModifierModel : ModifierModel
	{
		public override ModifierTypeEnum ModifierType { get { return ModifierTypeEnum.Plus; } }
	}
}
