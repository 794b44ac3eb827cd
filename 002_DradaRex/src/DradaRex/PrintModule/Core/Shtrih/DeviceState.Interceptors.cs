using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Core.Shtrih
{
    partial class DeviceState
    {
        /// <summary>
        /// Позиции и скидки, собранные перехватчиком, вместо позиций и скидок команд ФР в открытом чеке;
        /// без позиций у перехватчика чек остаётся как есть.
        /// </summary>
        public void ReplacePositions(IList<TransactionItem> items)
        {
            if (Receipt == null || !items.OfType<SaleItem>().Any())
                return;
            foreach (var item in Receipt.Where(item => item is SaleItem || item is AdjustmentItem).ToList())
                Receipt.Remove(item);
            foreach (var item in items)
                Receipt.Add(item);
        }
    }
}
