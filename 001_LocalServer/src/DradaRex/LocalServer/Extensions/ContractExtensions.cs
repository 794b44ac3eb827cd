using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using DradaRex.ServiceContracts.Request;

namespace DradaRex.LocalServer.Extensions
{
    public static class ContractExtensions
    {
        /// <summary>
        /// Сумма позиции: цена × количество со скидкой и наценкой (если не удалены), округлённая
        /// </summary>
        public static decimal CalculateSum(this Position position, IRounder rounder)
        {
            return rounder.RoundItem(position.Price * position.Count
                - (position.DiscountDeleted ? 0 : position.Discount)
                + (position.MarkupDeleted ? 0 : position.Markup));
        }

        /// <summary>
        /// Отображаемое имя значения перечисления ([Display(Name)]) или его имя
        /// </summary>
        public static string GetDisplayName(this Enum value)
        {
            var member = value.GetType().GetField(value.ToString());
            return member?.GetCustomAttribute<DisplayAttribute>()?.GetName() ?? value.ToString();
        }
    }
}
