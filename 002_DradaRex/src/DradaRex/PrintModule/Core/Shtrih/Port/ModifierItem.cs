using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Models.Tokens;

namespace DradaRex.PrintModule.Core.Shtrih.Port
{
    /// <summary>Скидка или наценка на позицию, собранная перехватчиком (в пространстве имён перехватчика: глобальное ModifierItem — элемент чека ФР)</summary>
    internal class ModifierItem : ReceiptItem
    {
        public string Name { get; set; }

        public bool IsPercent { get; set; }

        public ModifierTypeEnum ModifierType { get; set; }

        public override decimal SignedAmount
        {
            get { return ModifierType == ModifierTypeEnum.Discount ? -Amount : Amount; }
        }
    }
}
