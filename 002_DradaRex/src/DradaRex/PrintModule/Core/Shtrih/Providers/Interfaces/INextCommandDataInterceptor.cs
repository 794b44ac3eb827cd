/*
 * Converts fiscal-register commands into receipt command data for interceptors that share one
 * state, and rebuilds the device's open receipt from what they collect. The abstract interceptor
 * asks SharedStateFields.Receive for the data of each command and passes it to its typed Intercept
 * only when that data is not null. Receive fetches the print message from InterceptPrintInfo,
 * converts each distinct message once, resets the command list when an opening operation arrives
 * and appends each converted item. ReceiptContent gathers receipt items; adding a CloseReceiptItem
 * runs Apply, which maps products and modifiers into sale and adjustment items and replaces the
 * device's positions with them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Business;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Entities.Commands.Receipt;
using DradaRex.PrintModule.Core.Shtrih.Entities.Commands.Receipt.Base;
using DradaRex.PrintModule.Core.Shtrih.Entities.Responses;
using DradaRex.PrintModule.Core.Shtrih.Entities.Responses.Base;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Messages;

namespace DradaRex.PrintModule.Core.Shtrih.Providers.Interfaces
{
    /// <summary>
    /// Перехватчик общего состояния чека (<see cref="SharedStateFields"/>): команда ФР приходит к нему в виде <see cref="ICommandData"/>,
    /// а собранное им содержимое чека (<see cref="SharedReceipt.Content"/>) при закрытии становится чеком ФР. Команду выполняет ФР.
    /// </summary>
    internal abstract class INextCommandDataInterceptor : Interceptors.Interceptor
    {
        /// <summary>
        /// Interceptors built with the same SharedStateFields see the same receipt, command list
        /// and cached command data.
        /// </summary>
        protected INextCommandDataInterceptor(SharedStateFields sharedState)
        {
            SharedState = sharedState;
        }

        public SharedStateFields SharedState { get; private set; }

        public abstract void Intercept(ICommandData commandData);

        /// <summary>
        /// Bridges the generic command to the typed overload. A null result means the command has
        /// no print message or none that maps, so the typed Intercept is skipped.
        /// </summary>
        public override void Intercept(Models.ShtrihCommand command)
        {
            var commandData = SharedState.Receive(command);
            if (commandData != null)
                Intercept(commandData);
        }

        /// <summary>Отвергает команду: ФР отвечает кодом ошибки</summary>
        protected void SetError(DevicesErrorCodes code)
        {
            // The exception carries a result code back to the register: UnexpectedCommand maps to
            // CommandNotSupported and every other code maps to InvalidParameterValue.
            throw new ApplicationDeviceException(code, code.ToString());
        }
    }

    /// <summary>Общее состояние перехватчиков ФР: чек и команда, которую они разбирают</summary>
    internal class SharedStateFields
    {
        private readonly InterceptPrintInfo _printInfo;

        public SharedStateFields(InterceptPrintInfo printInfo)
        {
            _printInfo = printInfo;
            // The shared receipt is bound to the device taken from printInfo, so Number and Apply
            // act on that device.
            Receipt = new SharedReceipt(printInfo.Device);
        }

        public SharedReceipt Receipt { get; private set; }

        /// <summary>Команда ФР в виде <see cref="ICommandData"/> (из её сообщения печати); null — команда не печатает чек</summary>
        public ICommandData Receive(Models.ShtrihCommand command)
        {
            // The print message is taken from InterceptPrintInfo, not from the command bytes.
            var message = _printInfo.Receive(command);
            // A null message returns null. A message equal to the last one returns the cached data
            // without appending it again, so repeated calls for one command add it to Commands
            // only once.
            if (message == null || message == Receipt.Message)
                return message == null ? null : Receipt.CurrentCommandData;
            // The message is stored before conversion, so even an unmappable message becomes the
            // one later calls compare against.
            Receipt.Message = message;
            Receipt.CurrentCommandData = ToCommandData(message);
            // An opening operation starts a new document: Commands is emptied and the list then
            // starts with that Operation. Content is not cleared here.
            if (Receipt.CurrentCommandData is Operation)
                Receipt.Commands.Clear();
            // Messages that convert to null are kept as the current data but never enter Commands.
            if (Receipt.CurrentCommandData != null)
                Receipt.Commands.Add(Receipt.CurrentCommandData);
            return Receipt.CurrentCommandData;
        }

        private static ICommandData ToCommandData(ShtrihPrintMessage message)
        {
            var open = message as OpenInfoPanel;
            if (open != null)
                return new Operation { Type = open.OperationType };
            var line = message as StringMessage;
            if (line != null)
                return new TextLine { Text = line.Content };
            var wide = message as WideStringMessage;
            if (wide != null)
                return new TextLine { Text = wide.Content };
            var position = message as PositionMessage;
            // A position with no department gets a null Section rather than a default one.
            if (position != null)
                return new Product
                {
                    Quantity = position.Quantity, Price = position.Price, Sum = position.Sum,
                    Section = position.Department == null ? null : new Section { Number = position.Department.Number }
                };
            var modifier = message as ModifierMessage;
            if (modifier != null)
                return new Interceptor.Modifier { Type = modifier.ModifierType, Sum = modifier.Sum };
            var close = message as PrintFiscalEnd;
            if (close != null)
                return new CloseReceipt { Sum = close.Sum, Payments = close.Payments, Change = Math.Max(0, close.Sum - close.Total), Text = close.Text };
            if (message is CancelDocumentMessage)
                return new CancelReceipt();
            // Any other message type has no command data, and Receive then returns null for it.
            return null;
        }
    }

    /// <summary>Чек, который собирают перехватчики: команды документа и его содержимое</summary>
    internal class SharedReceipt : IEnumerable<ICommandData>
    {
        private readonly ShtrihDevice _device;

        public SharedReceipt(ShtrihDevice device)
        {
            _device = device;
            Commands = new List<ICommandData>();
            Content = new ReceiptContent(device);
        }

        /// <summary>
        /// The last message seen, which Receive uses to detect a repeated message.
        /// </summary>
        internal ShtrihPrintMessage Message { get; set; }

        /// <summary>
        /// Commands since the last opening Operation, in arrival order; enumerating the receipt
        /// walks this live list.
        /// </summary>
        internal List<ICommandData> Commands { get; private set; }

        /// <summary>Команда, которую сейчас разбирают перехватчики</summary>
        public ICommandData CurrentCommandData { get; internal set; }

        public ReceiptContent Content { get; private set; }

        /// <summary>Номер последнего документа ФР</summary>
        public ushort Number
        {
            // Read from the device metrics on each access, not cached.
            get { return _device.DeviceState.Metrics.DocumentNumber; }
        }

        /// <summary>Отделы 1–16 ФР</summary>
        public IEnumerable<T> GetEntities<T>() where T : Section, new()
        {
            // Builds sixteen new objects numbered 1 to 16 on every call.
            return Enumerable.Range(1, 16).Select(number => new T { Number = (byte)number });
        }

        public IEnumerator<ICommandData> GetEnumerator()
        {
            return Commands.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Содержимое чека, собранное перехватчиком. Закрытие (<see cref="CloseReceiptItem"/>) ставит его позиции, скидки и надбавки
    /// в открытый чек ФР вместо позиций и скидок его команд.
    /// </summary>
    internal class ReceiptContent
    {
        private readonly ShtrihDevice _device;
        private readonly List<ReceiptItem> _items = new List<ReceiptItem>();
        /// <summary>
        /// Modifier positions are kept apart from the items and appended after them in Apply, with
        /// no target sale.
        /// </summary>
        private readonly List<ProductItem> _modifierPositions = new List<ProductItem>();

        public ReceiptContent(ShtrihDevice device)
        {
            _device = device;
        }

        public void Clear()
        {
            // Only Clear empties the lists; Apply leaves them as they are.
            _items.Clear();
            _modifierPositions.Clear();
        }

        public void Add(ReceiptItem item)
        {
            _items.Add(item);
            // The close item is stored first, then Apply rebuilds the receipt from every item
            // gathered since the last Clear.
            if (item is CloseReceiptItem)
                Apply();
        }

        /// <summary>Текст чека вне позиций</summary>
        public void Add(string text)
        {
            // Free text is only logged and does not reach the register's receipt.
            AppLog.WriteDebug("Перехватчик: текст чека {0}", text);
        }

        /// <summary>Скидка или надбавка позицией чека</summary>
        public void AddModifierPosition(ProductItem position)
        {
            _modifierPositions.Add(position);
        }

        /// <summary>Код маркировки последней позиции</summary>
        public void SetMarkCode(string markCode)
        {
            AppLog.WriteDebug("Перехватчик: код маркировки {0}", markCode);
        }

        private void Apply()
        {
            var items = new List<TransactionItem>();
            // Tracks the most recent sale so that a modifier targets the product just before it; a
            // modifier that comes before any product gets a null target.
            SaleItem last = null;
            foreach (var item in _items)
            {
                var product = item as ProductItem;
                if (product != null)
                {
                    items.Add(last = new SaleItem
                    {
                        OperationType = product.OperationType, Quantity = product.Quantity, Amount = product.Sum,
                        Price = product.Price != 0 || product.Quantity == 0 ? product.Price : Math.Round(product.Sum / product.Quantity, 2),
                        Department = product.Section == null ? (byte)1 : product.Section.Number,
                        TaxGroups = product.Taxes == null ? new byte[4] : product.Taxes.Select(tax => tax.Group).Concat(new byte[4]).Take(4).ToArray(),
                        Text = (product.Text ?? string.Empty).Replace("<br/>", "\n").Trim()
                    });
                }
                var modifier = item as Interceptor.ModifierItem;
                if (modifier != null)
                    items.Add(new AdjustmentItem { Type = modifier.Type, Amount = modifier.Type == ModifierTypeEnum.Discount ? -modifier.Sum : modifier.Sum, Target = last });
            }
            // Each modifier position becomes an untargeted adjustment after all item-based
            // entries, with a discount sum negated.
            items.AddRange(_modifierPositions.Select(position => new AdjustmentItem
            {
                Type = position.IsDiscount ? ModifierTypeEnum.Discount : ModifierTypeEnum.Markup, Amount = position.IsDiscount ? -position.Sum : position.Sum
            }));
            // The device's positions are replaced as a whole by the rebuilt list.
            _device.DeviceState.ReplacePositions(items);
        }
    }

    /// <summary>Перехватчик отверг команду: ФР отвечает кодом ошибки</summary>
    internal class ApplicationDeviceException : ShtrihCommandException
    {
        /// <summary>
        /// UnexpectedCommand becomes CommandNotSupported; every other code becomes
        /// InvalidParameterValue.
        /// </summary>
        public ApplicationDeviceException(DevicesErrorCodes code, string message)
            : base(code == DevicesErrorCodes.UnexpectedCommand ? ResultCode.CommandNotSupported : ResultCode.InvalidParameterValue, message)
        {
        }
    }
}
