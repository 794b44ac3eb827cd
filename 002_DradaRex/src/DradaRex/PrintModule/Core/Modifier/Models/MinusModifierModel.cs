using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Modifier.Models
{
	internal class MinusModifierModel : ModifierModel
	{
		public override ModifierTypeEnum ModifierType { get { return ModifierTypeEnum.Minus; } }
	}
}
