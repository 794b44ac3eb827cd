/*
 * Turns the print message that the intercept info yields for each FR command into a print token
 * and collects the tokens in a DocumentReceipt. An opening token starts the receipt over.
 * ReceiptBuilder separately gathers the items and discounts that the interceptor reports. On
 * payment it swaps them into the open FR receipt through DeviceState.ReplacePositions.
 */
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Business;
using DradaRex.PrintModule.Core.Shtrih.Elements;
using DradaRex.PrintModule.Core.Shtrih.Messages;
using DradaRex.PrintModule.Core.Shtrih.Tokens;

namespace DradaRex.PrintModule.Core.Shtrih.Document
{
    /// <summary>Печатный документ ФР, который разбирают перехватчики печати текста: каждая команда — элемент документа</summary>
    internal class PrintDocument
    {
        private readonly InterceptPrintInfo _printInfo;
        /// <summary>
        /// The last message and its token are cached so that commands yielding the same message do
        /// not add a token twice.
        /// </summary>
        private ShtrihPrintMessage _message;
        private IPrintToken _token;

        public PrintDocument(ShtrihDevice device, InterceptPrintInfo printInfo)
        {
            _printInfo = printInfo;
            Receipt = new DocumentReceipt(device);
        }

        public DocumentReceipt Receipt { get; private set; }

        /// <summary>Команда ФР как элемент документа (из её сообщения печати); null — команда не печатает документ</summary>
        public IPrintToken Receive(Models.ShtrihCommand command)
        {
            var message = _printInfo.Receive(command);
            // A repeated message returns the cached token and leaves Receipt unchanged.
            if (message == _message)
                return _token;
            _message = message;
            _token = ToToken(message);
            // An opening token drops the tokens of the previous document, so the receipt holds
            // only the current one.
            if (_token is OpenReceiptPrintToken)
                Receipt.Tokens.Clear();
            if (_token != null)
                Receipt.Tokens.Add(_token);
            return _token;
        }

        /// <summary>
        /// The types are tried in order and the first match wins. Any other message, including a
        /// modifier that is not a discount, gives null.
        /// </summary>
        private static IPrintToken ToToken(ShtrihPrintMessage message)
        {
            var open = message as OpenInfoPanel;
            if (open != null)
                return new OpenReceiptPrintToken { OperationType = open.OperationType };
            var line = message as StringMessage;
            if (line != null)
                return new FormatedStringPrintToken { formatedString = line.Content };
            var wide = message as WideStringMessage;
            if (wide != null)
                return new FormatedStringPrintToken { formatedString = wide.Content };
            var start = message as StartTextDocument;
            if (start != null)
                return new FormatedStringPrintToken { formatedString = start.Text };
            var position = message as PositionMessage;
            if (position != null)
                return new ItemPrintToken
                {
                    OperationType = position.OperationType, Price = position.Price, Amount = position.Sum, Name = position.ProductName,
                    Department = position.Department == null ? (byte)1 : position.Department.Number,
                    Tax = position.Taxes != null && position.Taxes.Length > 0 && position.Taxes[0] != 0 ? new TaxInfo { Group = position.Taxes[0] } : null
                };
            var modifier = message as ModifierMessage;
            if (modifier != null && modifier.ModifierType == Constants.Enums.ModifierTypeEnum.Discount)
                return new DiscountPrintToken { Amount = modifier.Sum };
            var close = message as PrintFiscalEnd;
            if (close != null)
                return new PaymentPrintToken
                {
                    Cash = close.Payments[0], Payments = close.Payments, Card = close.Payments.Skip(1).Sum(), Amount = close.Sum, Total = close.Total,
                    Change = System.Math.Max(0, close.Sum - close.Total)
                };
            if (message is DocumentEndMessage || message is CancelDocumentMessage)
                return new CloseReceiptPrintToken();
            return null;
        }
    }

    /// <summary>Элементы открытого документа, его итог и то, что собирает перехватчик (<see cref="Builder"/>)</summary>
    internal class DocumentReceipt : IEnumerable<IPrintToken>
    {
        private readonly ShtrihDevice _device;

        public DocumentReceipt(ShtrihDevice device)
        {
            _device = device;
            Tokens = new List<IPrintToken>();
            Builder = new ReceiptBuilder(device);
        }

        internal List<IPrintToken> Tokens { get; private set; }

        public ReceiptBuilder Builder { get; private set; }

        /// <summary>Итог открытого чека ФР</summary>
        public decimal Totals
        {
            // The total is read from the device state on each access, not stored.
            get { return _device.DeviceState.TotalSum; }
        }

        public T GetSettings<T>() where T : new()
        {
            // Each call returns a new default instance.
            return new T();
        }

        public IEnumerator<IPrintToken> GetEnumerator()
        {
            return Tokens.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Чек, который собирает перехватчик печати текста: при оплате его позиции и скидки встают в открытый чек ФР
    /// вместо позиций и скидок команд ФР.
    /// </summary>
    internal class ReceiptBuilder
    {
        private readonly ShtrihDevice _device;
        private readonly List<ItemOperation> _items = new List<ItemOperation>();
        private readonly List<DiscountOperation> _discounts = new List<DiscountOperation>();

        public ReceiptBuilder(ShtrihDevice device)
        {
            _device = device;
        }

        public void OpenReceipt()
        {
            _items.Clear();
            _discounts.Clear();
        }

        public void PrintText(string text)
        {
            AppLog.WriteDebug("Перехватчик: строка {0}", text);
        }

        /// <summary>Наименование последней позиции</summary>
        public void SetItemName(string name)
        {
            // Names the most recently added item; with no items the name is dropped.
            var item = _items.LastOrDefault();
            if (item != null)
                item.Name = name;
        }

        public void AddItem(ItemOperation item)
        {
            _items.Add(item);
        }

        public void StornoItem(ItemOperation item)
        {
            // Removes the latest item with the same price and amount: of two items (100, 200),
            // only the second goes. If none match, nothing changes.
            var original = _items.LastOrDefault(candidate => candidate.Price == item.Price && candidate.Amount == item.Amount);
            if (original != null)
                _items.Remove(original);
        }

        public void AddDiscount(DiscountOperation discount)
        {
            _discounts.Add(discount);
        }

        public void StornoDiscount(DiscountOperation discount)
        {
            // Discounts are matched only by amount, latest first.
            var original = _discounts.LastOrDefault(candidate => candidate.Amount == discount.Amount);
            if (original != null)
                _discounts.Remove(original);
        }

        public void AddPayment(PaymentOperation payment)
        {
            // Quantity is Amount divided by Price, so price 50 and amount 150 give 3; a zero price
            // gives 1. The tax group fills the first of four slots, and a missing name becomes
            // empty text.
            var items = _items.Select(item => (TransactionItem)new SaleItem
            {
                OperationType = item.OperationType, Price = item.Price, Amount = item.Amount, Quantity = item.Price == 0 ? 1 : item.Amount / item.Price,
                Department = item.Department, TaxGroups = new[] { item.Tax is TaxInfo ? ((TaxInfo)item.Tax).Group : (byte)0, (byte)0, (byte)0, (byte)0 }, Text = item.Name ?? string.Empty
            }).ToList();
            // Discounts follow the items as adjustments with negated amounts: a discount of 20
            // becomes −20.
            items.AddRange(_discounts.Select(discount => new AdjustmentItem { Type = Constants.Enums.ModifierTypeEnum.Discount, Amount = -discount.Amount }));
            // The lists stay filled until OpenReceipt clears them, so a second payment sends the
            // same positions again.
            _device.DeviceState.ReplacePositions(items);
        }

        public void CloseReceipt(CloseOperation close)
        {
            AppLog.WriteDebug("Перехватчик: документ {0} закрыт, итог {1}", close.OperationType, close.Totals);
        }
    }
}
