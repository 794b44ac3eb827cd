using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Состояние чека: открытый чек, состояние документа, в котором ФР ждёт команды.
    /// </summary>
    internal partial class DeviceState
    {
        /// <summary>Состояние документа ФР</summary>
        public MessageType MessageType { get; set; }

        /// <summary>Открытый чек; null — чек не открыт</summary>
        public Receipt Receipt { get; private set; }

        /// <summary>Последний закрытый чек</summary>
        public Receipt LastReceipt { get; private set; }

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
            get { return Receipt == null ? 0 : Receipt.TotalSum; }
        }

        /// <summary>Открывает чек операции</summary>
        public virtual Receipt OpenReceipt(OperationTypeEnum operationType)
        {
            Receipt = new Receipt(operationType);
            return Receipt;
        }

        /// <summary>Передаёт в чек команду: открытие (0x8D), позицию или сторно</summary>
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
                Receipt.Modifiers.Add(new ReceiptModifier { Type = modifier.ModifierType, Sum = modifier.Amount });
                return;
            }
            var position = new ReceiptPosition {
                Quantity = command.Quantity, Price = command.Price, Amount = Math.Abs(command.Amount),
                Department = command.Department, TaxGroups = command.TaxGroups, Text = command.ItemText
            };
            if (command.Amount >= 0)
                Receipt.Positions.Add(position);
            else if (!Receipt.Storno(position))
                throw new ShtrihCommandException(ResultCode.InvalidOperation);
        }

        /// <summary>Аннулирует открытый чек</summary>
        public void CancelReceipt()
        {
            Receipt = null;
        }

        /// <summary>Отбрасывает чек, в который ничего не передано</summary>
        public void CancelReceiptIfNotHasPassedData()
        {
            if (Receipt != null && !Receipt.Positions.Any())
                Receipt = null;
        }

        /// <summary>Закрывает чек: он становится последним закрытым</summary>
        public Receipt CloseReceipt()
        {
            LastReceipt = Receipt;
            Receipt = null;
            MessageType = MessageType.CheckPrinted;
            return LastReceipt;
        }
    }

    /// <summary>
    /// Чек ФР: тип операции и позиции.
    /// </summary>
    internal class Receipt
    {
        public Receipt(OperationTypeEnum operationType)
        {
            OperationType = operationType;
            Positions = new List<ReceiptPosition>();
            Modifiers = new List<ReceiptModifier>();
        }

        public OperationTypeEnum OperationType { get; private set; }

        public List<ReceiptPosition> Positions { get; private set; }

        /// <summary>Скидки и наценки</summary>
        public List<ReceiptModifier> Modifiers { get; private set; }

        /// <summary>Итог чека: позиции, скидки и наценки</summary>
        public decimal TotalSum
        {
            get
            {
                return Positions.Sum(position => position.Amount)
                       + Modifiers.Sum(modifier => modifier.Type == ModifierTypeEnum.Discount ? -modifier.Sum : modifier.Sum);
            }
        }

        /// <summary>Номер чека в облаке</summary>
        public string CheckNumber { get; set; }

        /// <summary>
        /// Сторно: уменьшает последнюю позицию с той же ценой и отделом на количество и сумму сторно;
        /// false, если такой позиции нет или её количества не хватает.
        /// </summary>
        public bool Storno(ReceiptPosition storno)
        {
            var original = Positions.LastOrDefault(position => position.Price == storno.Price && position.Department == storno.Department && position.Quantity >= storno.Quantity);
            if (original == null)
                return false;
            original.Quantity -= storno.Quantity;
            original.Amount -= storno.Amount;
            if (original.Quantity == 0)
                Positions.Remove(original);
            return true;
        }
    }

    /// <summary>
    /// Позиция чека.
    /// </summary>
    internal class ReceiptPosition
    {
        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        /// <summary>Стоимость позиции</summary>
        public decimal Amount { get; set; }

        public byte Department { get; set; }

        /// <summary>Номера налоговых групп (0 — нет)</summary>
        public byte[] TaxGroups { get; set; }

        public string Text { get; set; }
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
