using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Entities.Commands.Receipt.Base;
using DradaRex.PrintModule.Core.Shtrih.Entities.Responses.Base;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptor
{
    // Здесь, а не среди команд и элементов чека: в перехватчиках имя Modifier иначе найдёт пространство имён Core.Modifier,
    // а ModifierItem — глобальный псевдоним элемента чека ФР.

    /// <summary>Скидка (0x86) или надбавка (0x87)</summary>
    internal class Modifier : ICommandData
    {
        public ModifierTypeEnum Type { get; set; }

        public decimal Sum { get; set; }
    }

    /// <summary>Скидка или надбавка на позицию</summary>
    internal class ModifierItem : ReceiptItem
    {
        public ModifierTypeEnum Type { get; set; }

        public decimal Sum { get; set; }
    }
}
