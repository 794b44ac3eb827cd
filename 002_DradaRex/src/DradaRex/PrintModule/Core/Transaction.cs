using System;
using System.Linq;
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core
{
    /// <summary>
    /// A receipt transaction built from its items
    /// </summary>
    internal class Transaction : TransactionItemCollection
    {
        private bool _isOpen;
        public bool IsOpen { get => _isOpen; private set => _isOpen = value; }

        public OperationTypeEnum OperationType
        {
            get
            {
                if (HasStartItem)
                    return StartItem.OperationType;
                return FirstOfType<OperationItem>().OperationType;
            }
        }

        public TransactionStartItem StartItem => First as TransactionStartItem;

        public TransactionEndItem EndItem => Last as TransactionEndItem;

        public short ItemCount => (short)this.OfType<SaleItem>().Count();

        public decimal TotalAmount => this.OfType<SaleItem>().Sum(i => i.Amount) + this.OfType<AdjustmentItem>().Sum(i => i.Amount);

        public bool HasStartItem => StartItem != null;

        public bool HasEndItem => EndItem != null;

        public bool HasOperationItem => FirstOfType<OperationItem>() != null;

        public void Open()
        {
            IsOpen = true;
            Clear();
        }

        public void Close()
        {
            IsOpen = false;
            Clear();
        }

        public void Cancel()
        {
            Close();
        }

        public override void Remove(TransactionItem item)
        {
            base.Remove(item);
            if (Count != 0)
                return;
            IsOpen = false;
        }
    }
}
