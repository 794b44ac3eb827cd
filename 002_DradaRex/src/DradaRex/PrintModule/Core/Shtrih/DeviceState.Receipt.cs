using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Состояние чека: открытый чек (<see cref="Transaction"/>), состояние документа, в котором ФР ждёт команды.
    /// </summary>
    internal partial class DeviceState
    {
        private readonly Transaction _transaction = new Transaction();

        /// <summary>Состояние документа ФР</summary>
        public MessageType MessageType { get; set; }

        /// <summary>Открытый чек; null — чек не открыт</summary>
        public Transaction Receipt
        {
            get { return _transaction.IsOpen ? _transaction : null; }
        }

        /// <summary>Элементы последнего закрытого чека (для повтора документа 0x8C); null — чек не закрывался</summary>
        public IList<TransactionItem> LastReceipt { get; private set; }

        /// <summary>Повтор документа недоступен: нет закрытого чека</summary>
        public bool HasNotShownMoneyOrActionsMsg
        {
            get { return LastReceipt == null; }
        }

        /// <summary>Чек открыт</summary>
        public bool NotEmptyReceiptIsPrinted
        {
            get { return Receipt != null; }
        }

        /// <summary>Тип операции открытого чека</summary>
        public OperationTypeEnum CurrentOperation
        {
            get { return Receipt == null ? OperationTypeEnum.Sell : Receipt.OperationType; }
        }

        /// <summary>Итог открытого чека</summary>
        public decimal TotalSum
        {
            get { return Receipt == null ? 0 : Receipt.TotalAmount; }
        }

        /// <summary>Открывает чек операции</summary>
        public virtual Transaction OpenReceipt(OperationTypeEnum operationType)
        {
            _transaction.Open();
            _transaction.Add(new TransactionStartItem { OperationType = operationType });
            return _transaction;
        }

        /// <summary>Передаёт в чек команду: открытие (0x8D), скидку/наценку, позицию или сторно</summary>
        public void ReopenCheck<T>(T command) where T : RequestCommand
        {
            var open = command as CloseCheckCommand;
            if (open != null)
            {
                OpenReceipt(open.OperationType);
                return;
            }
            if (command is CancelCheckCommand)
                return;
            if (Receipt == null)
                OpenReceipt(command.OperationType);
            var modifier = command as ItemBaseCommand;
            if (modifier != null)
            {
                var signed = modifier as ModifierCommand;
                var amount = signed != null ? signed.Summa : modifier.ModifierType == ModifierTypeEnum.Discount ? -modifier.Amount : modifier.Amount;
                Receipt.Add(new AdjustmentItem { Type = modifier.ModifierType, Amount = amount, Text = modifier.Text, TaxGroups = modifier.TaxGroups });
                return;
            }
            var position = new SaleItem {
                OperationType = command.OperationType, Quantity = command.Quantity, Price = command.Price, Amount = Math.Abs(command.Amount),
                Department = command.Department, TaxGroups = command.TaxGroups, Text = command.ItemText
            };
            if (command.Amount >= 0)
                Receipt.Add(position);
            else if (!Storno(position))
                throw new ShtrihCommandException(ResultCode.InvalidOperation);
            Metrics.OperationCount++;
        }

        /// <summary>Открытый чек аннулирован (0x88)</summary>
        public event Action ReceiptCancelled;

        /// <summary>Аннулирует открытый чек</summary>
        public void CancelReceipt()
        {
            var opened = _transaction.IsOpen;
            _transaction.Cancel();
            Metrics.OperationCount = 0;
            if (opened && ReceiptCancelled != null)
                ReceiptCancelled();
        }

        /// <summary>Отбрасывает чек, в который ничего не передано</summary>
        public void CancelReceiptIfNotHasPassedData()
        {
            if (Receipt != null && Receipt.ItemCount == 0)
                _transaction.Cancel();
        }

        /// <summary>Закрывает чек</summary>
        public void CloseReceipt()
        {
            _transaction.Add(new TransactionEndItem());
            LastReceipt = _transaction.ToList();
            _transaction.Close();
            Metrics.OperationCount = 0;
            MessageType = MessageType.CheckPrinted;
        }

        /// <summary>
        /// Сторно: уменьшает последнюю позицию с той же ценой и отделом на количество и сумму сторно;
        /// false, если такой позиции нет или её количества не хватает.
        /// </summary>
        private bool Storno(SaleItem storno)
        {
            var original = Receipt.OfType<SaleItem>().LastOrDefault(position => position.Price == storno.Price && position.Department == storno.Department && position.Quantity >= storno.Quantity);
            if (original == null)
                return false;
            original.Quantity -= storno.Quantity;
            original.Amount -= storno.Amount;
            if (original.Quantity == 0)
                Receipt.Remove(original);
            return true;
        }
    }

    /// <summary>
    /// Состояние смены.
    /// </summary>
    internal partial class StatePOS
    {
        /// <summary>Когда открыта смена; null — смена закрыта</summary>
        public DateTime? SessionOpened { get; private set; }

        /// <summary>Во сколько раз сумма в протоколе ФР больше суммы в рублях</summary>
        public decimal SumDevisor
        {
            get { return RegisterMultiplier; }
        }

        /// <summary>Открывает смену</summary>
        public void OpenSession(DateTime dateTime)
        {
            SessionOpened = dateTime;
            SetMode(2);
        }

        /// <summary>Закрывает смену</summary>
        public void CloseSession()
        {
            SessionOpened = null;
            SetMode(Base.DeviceMetrics.ShiftClosedMode);
        }
    }
}
