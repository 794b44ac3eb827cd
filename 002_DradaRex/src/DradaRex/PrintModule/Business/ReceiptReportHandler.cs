using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Utils.Dictionaries;

namespace DradaRex.PrintModule.Business
{
    /// <summary>
    /// Задания документа, которые собирает перехватчик чека. При закрытии чека (<see cref="FiscalEndJob"/>) его позиции и скидки
    /// заменяют в открытом чеке ФР позиции и скидки команд ФР: чек уходит в облако таким, каким его собрал перехватчик.
    /// </summary>
    internal class ReceiptReportHandler
    {
        private readonly ShtrihDevice _device;
        private readonly List<ReceiptJob> _jobs = new List<ReceiptJob>();

        public ReceiptReportHandler(ShtrihDevice device)
        {
            _device = device;
        }

        /// <summary>Начинает новый документ</summary>
        public void AddJob()
        {
            _jobs.Clear();
        }

        public void AddJob(ReceiptJob job)
        {
            _jobs.Add(job);
            AppLog.WriteDebug("Перехватчик: {0}", job.GetType().Name);
            var end = job as FiscalEndJob;
            if (end != null)
                Apply();
        }

        /// <summary>Реквизиты товара, найденные в строках после позиции</summary>
        public void AddingProducts(string fiscalData)
        {
            UpdateFiscalData(fiscalData);
        }

        public void UpdateFiscalData(string fiscalData)
        {
            var product = _jobs.OfType<ReceiptNomenclature>().LastOrDefault();
            if (product != null)
                product.FiscalData = fiscalData;
        }

        /// <summary>Позиции и скидки заданий вместо позиций и скидок чека ФР</summary>
        private void Apply()
        {
            var items = new List<TransactionItem>();
            SaleItem last = null;
            foreach (var job in _jobs)
            {
                var position = job as ReceiptNomenclature;
                if (position != null)
                {
                    items.Add(last = new SaleItem
                    {
                        OperationType = position.OperationType, Quantity = position.Quantity, Price = position.Price, Amount = position.Sum,
                        Department = position.Department == null ? (byte)1 : position.Department.Number, TaxGroups = position.Taxes ?? new byte[4], Text = position.ProductName.Trim()
                    });
                }
                var modifier = job as ReceiptModifier;
                if (modifier != null)
                    items.Add(new AdjustmentItem { Type = modifier.ModifierType, Amount = modifier.ModifierType == ModifierTypeEnum.Discount ? -modifier.Sum : modifier.Sum, Target = last });
            }
            _device.DeviceState.ReplacePositions(items);
        }
    }

    /// <summary>Задание документа, собранное перехватчиком</summary>
    internal abstract class ReceiptJob
    {
        public OperationTypeEnum OperationType { get; set; }
    }

    /// <summary>Позиция чека</summary>
    internal class ReceiptNomenclature : ReceiptJob
    {
        public decimal Sum { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public Department Department { get; set; }

        public byte[] Taxes { get; set; }

        public string ProductName { get; set; }

        public string FiscalData { get; set; }
    }

    /// <summary>Скидка или надбавка на позицию</summary>
    internal class ReceiptModifier : ReceiptJob
    {
        public ModifierTypeEnum ModifierType { get; set; }

        public byte[] Taxes { get; set; }

        public decimal Sum { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Закрытие чека: оплаты, скидка, налоги</summary>
    internal class FiscalEndJob : ReceiptJob
    {
        public decimal Sum { get; set; }

        public decimal Total { get; set; }

        public decimal[] PaymentArray { get; set; }

        public List<decimal> Payments { get; set; }

        public decimal Discount { get; set; }

        public List<decimal> PaymentSums { get; set; }

        public byte[] Taxes { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Документ закрыт, его номер в ФР</summary>
    internal class EndFiscalDocument : ReceiptJob
    {
        public ushort FiscalNumber { get; set; }
    }

    /// <summary>Перехватчик не может разобрать сообщение: ФР отвечает кодом ошибки</summary>
    internal class DalUnhandledException : ShtrihCommandException
    {
        public DalUnhandledException(ResultCode resultCode, string message)
            : base(resultCode, message)
        {
        }
    }
}
