using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.CommonTypes;

namespace DradaRex.PrintModule.Core.Shtrih
{
    partial class DeviceState
    {
        /// <summary>Команда ФР в виде, который разбирают перехватчики команд</summary>
        public ShtrihCommand DradaRexCommand { get; set; }

        /// <summary>Кассир чека</summary>
        public string Cashier { get; set; }

        /// <summary>Настройки ФР для перехватчика: отделы</summary>
        public T GetSettings<T>() where T : new()
        {
            return new T();
        }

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

    /// <summary>
    /// Чек, который перехватчик команд передаёт кассе: продажи открытого чека при закрытии встают в чек ФР
    /// вместо позиций его команд; открывают, печатают, закрывают и аннулируют чек сами команды ФР.
    /// </summary>
    partial class CasheboxManager
    {
        private readonly List<SaleData> _sales = new List<SaleData>();

        internal DeviceState DeviceState { get; set; }

        public void OpenCheck()
        {
            _sales.Clear();
        }

        public void RegisterSale(SaleData sale)
        {
            _sales.Add(sale);
        }

        public void PrintText(string text)
        {
            AppLog.WriteDebug("Перехватчик: строка {0}", text);
        }

        public void CloseCheck(CloseCheckData data)
        {
            DeviceState.ReplacePositions(_sales.Select(sale => (TransactionItem)new SaleItem
            {
                OperationType = data.OperationType, Quantity = sale.Quantity, Price = sale.Price,
                Amount = Math.Round(sale.Quantity * sale.Price, 2, MidpointRounding.AwayFromZero),
                Department = sale.Department.Number, TaxGroups = sale.Taxes ?? new byte[4], Text = sale.Name
            }).ToList());
        }

        public void CancelCheck(CancelCheckData data)
        {
            _sales.Clear();
            AppLog.WriteDebug("Перехватчик: чек {0} аннулирован, кассир {1}", data.OperationType, data.Cashier);
        }
    }
}
