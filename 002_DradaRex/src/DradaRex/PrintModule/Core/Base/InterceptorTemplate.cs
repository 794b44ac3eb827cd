/*
 * Turns emulated fiscal-register commands into receipt requests for template-driven interceptors.
 * Intercept asks EmulatorState to map each command to an IWriteable and keeps the open receipt's
 * requests in EmulatorDevice, a list that is cleared when a receipt opens and again after it
 * closes or is cancelled. Each request is then handed to the subclass's ProcessData. The subclass
 * reports positions, storno, discounts and closing to ReceiptPublisher, which collects them and on
 * close swaps them in for the device state's positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Business;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Emulation;
using DradaRex.PrintModule.Core.Shtrih.Messages;

namespace DradaRex.PrintModule.Core.Base
{
    /// <summary>
    /// Перехватчик по шаблону печати: каждая команда ФР приходит к нему запросом к устройству (<see cref="IWriteable"/>),
    /// собранный им чек (<see cref="ReceiptPublisher"/>) при закрытии становится чеком ФР. Команду выполняет ФР.
    /// </summary>
    internal abstract class InterceptorTemplate : Shtrih.Interceptors.Interceptor
    {
        protected InterceptorTemplate(EmulatorState state)
        {
            State = state;
        }

        public EmulatorState State { get; private set; }

        public abstract void ProcessData(IWriteable data);

        /// <summary>
        /// Order matters: the list is cleared before an OpenReceipt is added so a new receipt never
        /// inherits old requests. It is cleared only after ProcessData for a close or cancel, so
        /// the subclass still sees the whole receipt, including the closing request.
        /// </summary>
        public override void Intercept(Shtrih.Models.ShtrihCommand command)
        {
            var data = State.Receive(command);
            // Commands that print nothing (Receive returns null) are ignored, and ProcessData is
            // not called for them.
            if (data == null)
                return;
            if (data is OpenReceipt)
                State.Device.Clear();
            State.Device.Add(data);
            ProcessData(data);
            if (data is CloseReceipt || data is CancelReceipt)
                State.Device.Clear();
        }

        /// <summary>Отвергает команду: ФР отвечает кодом ошибки</summary>
        protected void Exit(Shtrih.Enums.ResultCode code, string message = null)
        {
            // A FiscalException carries the result code; without a message, the code's own text
            // becomes the message.
            throw new FiscalException(code, message ?? code.ToString());
        }
    }

    /// <summary>Состояние эмулятора, которое видят перехватчики по шаблону: устройство и команда ФР в виде запроса</summary>
    internal class EmulatorState
    {
        private readonly InterceptPrintInfo _printInfo;
        /// <summary>
        /// Cache of the last command and its mapping, compared by reference, so repeated Receive
        /// calls for the same command object return the same request without re-reading print info.
        /// </summary>
        private Shtrih.Models.ShtrihCommand _lastCommand;
        private IWriteable _lastData;

        public EmulatorState(ShtrihDevice device, InterceptPrintInfo printInfo)
        {
            _printInfo = printInfo;
            Device = new EmulatorDevice(device);
        }

        public EmulatorDevice Device { get; private set; }

        /// <summary>Запрос команды ФР (из её сообщения печати; сторно 0x84 — из её данных); null — команда не печатает чек</summary>
        public IWriteable Receive(Shtrih.Models.ShtrihCommand command)
        {
            if (command == _lastCommand)
                return _lastData;
            _lastCommand = command;
            var request = command.Command.Request;
            // Command 0x84 is mapped from its raw data; every other command goes through
            // InterceptPrintInfo to a print message first.
            _lastData = request.CommandCode == 0x84 ? ToStorno(request.Data) : ToData(_printInfo.Receive(command));
            return _lastData;
        }

        private Storno ToStorno(byte[] data)
        {
            // Quantity is the 5-byte field at offset 4 divided by 1000, so a raw 2500 gives 2.5.
            // Price is the 5-byte field at offset 9 divided by the register multiplier.
            var quantity = InterceptPrintInfo.Read(data, 4, 5) / 1000;
            var price = InterceptPrintInfo.Read(data, 9, 5) / Device.Multiplier;
            return new Storno
            {
                OperationType = Device.Device.DeviceState.CurrentOperation, Quantity = quantity, Price = price, Department = data.Length > 14 ? data[14] : (byte)0,
                Tax = Device.TaxOf(data.Skip(15).Take(4).ToArray()), Name = Shtrih.Commands.TextEncoder.Decode(data.Skip(19).ToArray())
            };
        }

        private IWriteable ToData(ShtrihPrintMessage message)
        {
            // Message types are tried in this order and the first match wins; any other message
            // type falls through to null.
            var open = message as OpenInfoPanel;
            if (open != null)
                return new OpenReceipt { OperationType = open.OperationType };
            var line = message as StringMessage;
            if (line != null)
                return new PrintText { Text = line.Content };
            var wide = message as WideStringMessage;
            if (wide != null)
                return new PrintText { Text = wide.Content };
            var start = message as StartTextDocument;
            if (start != null)
                return new PrintText { Text = start.Text };
            var position = message as PositionMessage;
            if (position != null)
                return new Sale
                {
                    OperationType = position.OperationType, Quantity = position.Quantity, Price = position.Price, Text = position.ProductName, Name = position.ProductName,
                    Department = position.Department == null ? (byte)0 : position.Department.Number, Tax = Device.TaxOf(position.Taxes)
                };
            var modifier = message as ModifierMessage;
            if (modifier != null)
            {
                // Only ModifierTypeEnum.Discount yields a Discount; every other modifier type
                // becomes a Markup.
                var item = modifier.ModifierType == ModifierTypeEnum.Discount ? (ModifierData)new Discount() : new Markup();
                item.Amount = modifier.Sum;
                item.Taxes = modifier.Taxes;
                item.Text = modifier.Text;
                return item;
            }
            var close = message as PrintFiscalEnd;
            if (close != null)
            {
                // Change is what was paid over the total, never negative: Sum 1000 with Total 850
                // gives 150, and Sum 800 gives 0.
                var receipt = new CloseReceipt { Total = close.Total, Change = Math.Max(0, close.Sum - close.Total), TaxSums = close.Taxes, Discount = close.Discount, Text = close.Text };
                var types = Device.GetTable<PaymentTypeTable>();
                // Payment i is paired with row i of the payment-type table, and zero sums are
                // dropped, so a receipt paid only in the second type carries one payment.
                receipt.SetPayments(close.Payments.Select((sum, i) => new PaymentMapping { PaymentType = types[i], Sum = sum, Amount = sum }).Where(payment => payment.Sum != 0).ToArray());
                return receipt;
            }
            if (message is CancelDocumentMessage)
                return new CancelReceipt();
            return null;
        }
    }

    /// <summary>
    /// Устройство эмулятора для перехватчика по шаблону: запросы открытого чека, именованные регистры, таблицы ставок и типов оплат
    /// и <see cref="Publisher"/>, которому перехватчик отдаёт чек.
    /// </summary>
    internal class EmulatorDevice : List<IWriteable>
    {
        /// <summary>
        /// Registers live per EmulatorDevice, keyed by name, and persist until the device object is
        /// discarded.
        /// </summary>
        private readonly Dictionary<string, DeviceRegister> _registers = new Dictionary<string, DeviceRegister>();

        public EmulatorDevice(ShtrihDevice device)
        {
            Device = device;
            Publisher = new ReceiptPublisher(device);
        }

        public ShtrihDevice Device { get; private set; }

        public ReceiptPublisher Publisher { get; private set; }

        /// <summary>Номер последнего документа</summary>
        public int ReceiptNumber
        {
            get { return Device.DeviceState.Metrics.DocumentNumber; }
        }

        internal decimal Multiplier
        {
            get { return Device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier; }
        }

        /// <summary>Именованный регистр устройства (создаётся при первом обращении, 0)</summary>
        public DeviceRegister GetRegister(string name)
        {
            DeviceRegister register;
            if (!_registers.TryGetValue(name, out register))
                _registers[name] = register = new DeviceRegister();
            return register;
        }

        /// <summary>Значение именованного регистра</summary>
        public int this[string name]
        {
            get { return GetRegister(name).Value; }
        }

        /// <summary>
        /// Each call creates a fresh table through its parameterless constructor; no table instance
        /// is cached between calls.
        /// </summary>
        public T GetTable<T>() where T : new()
        {
            return new T();
        }

        /// <summary>Налоговая группа позиции (первая ненулевая из четырёх); null — без налога</summary>
        internal TaxRow TaxOf(byte[] taxes)
        {
            // The first non-zero of the tax bytes picks the group: {0,3,0,0} gives group 3 and the
            // TaxTable row numbered 3. A null or all-zero array, or a group with no matching row,
            // gives null.
            var group = taxes == null ? (byte)0 : taxes.FirstOrDefault(tax => tax != 0);
            return group == 0 ? null : GetTable<TaxTable>().FirstOrDefault(row => row.Number == group);
        }
    }

    /// <summary>Именованный регистр устройства: байты, число — первые четыре</summary>
    internal class DeviceRegister
    {
        private byte[] _data = new byte[4];

        public void Write(byte[] data)
        {
            // Stores the caller's array itself, not a copy, so later changes to that array change
            // Value.
            _data = data;
        }

        public int Value
        {
            // Four zero bytes are appended before reading, so shorter data still yields an Int32.
            // On a little-endian platform, data {5} reads as 5.
            get { return BitConverter.ToInt32(_data.Concat(new byte[4]).ToArray(), 0); }
        }
    }

    /// <summary>
    /// Чек, который перехватчик по шаблону передаёт кассе: позиции, сторно, скидки и надбавки; при закрытии они встают в открытый
    /// чек ФР вместо позиций и скидок его команд. Коды товара пишутся в журнал.
    /// </summary>
    internal class ReceiptPublisher
    {
        private readonly ShtrihDevice _device;
        private readonly List<TransactionItem> _items = new List<TransactionItem>();

        public ReceiptPublisher(ShtrihDevice device)
        {
            _device = device;
        }

        public void Start()
        {
            _items.Clear();
        }

        public void Publish(string code)
        {
            AppLog.WriteDebug("Перехватчик: код товара {0}", code);
        }

        public void Update(string code)
        {
            Publish(code);
        }

        public void Publish(PositionNotification position)
        {
            // Amount is quantity times price rounded to 2 places away from zero: 3 × 0.335 = 1.005
            // gives 1.01. Department 0 becomes 1, and only the first of the four tax-group bytes
            // is set.
            _items.Add(new SaleItem
            {
                OperationType = position.OperationType, Quantity = position.Quantity, Price = position.Price,
                Amount = Math.Round(position.Quantity * position.Price, 2, MidpointRounding.AwayFromZero), Department = position.Department == 0 ? (byte)1 : position.Department,
                TaxGroups = new[] { position.Tax == null ? (byte)0 : position.Tax.Number, (byte)0, (byte)0, (byte)0 }, Text = position.Name ?? string.Empty
            });
        }

        /// <summary>Сторно позиции: убирает последнюю позицию с той же ценой и количеством</summary>
        public void Update(PositionNotification position)
        {
            // Matches on price and quantity only and removes the latest such sale. With no match
            // the call changes nothing.
            var original = _items.OfType<SaleItem>().LastOrDefault(item => item.Price == position.Price && item.Quantity == position.Quantity);
            if (original != null)
                _items.Remove(original);
        }

        public void Publish(DiscountNotification discount)
        {
            // Markups are stored positive and discounts negated, so a discount of 50 is stored as
            // −50.
            _items.Add(new AdjustmentItem { Type = discount.IsMarkup ? ModifierTypeEnum.Markup : ModifierTypeEnum.Discount, Amount = discount.IsMarkup ? discount.Amount : -discount.Amount,
                Text = discount.Text, TaxGroups = discount.Taxes });
        }

        public void Update(DiscountNotification markup)
        {
            // Adds a further adjustment rather than changing an earlier one.
            Publish(markup);
        }

        public void Publish(CloseNotification close)
        {
            // ToList hands over a copy, so the Clear below does not empty the positions just given
            // to the device state.
            _device.DeviceState.ReplacePositions(_items.ToList());
            AppLog.WriteDebug("Перехватчик: чек {0} закрыт, итог {1}", close.OperationType, close.Total);
            _items.Clear();
        }

        public void Publish(CancelNotification cancel)
        {
            // A cancelled receipt drops everything collected and changes nothing in the device
            // state.
            _items.Clear();
            AppLog.WriteDebug("Перехватчик: чек {0} аннулирован, номер {1}", cancel.OperationType, cancel.ReceiptNumber);
        }
    }

    /// <summary>Устройства, которые печатают строки оплат («сумма-тип»); ни одно устройство в коде сюда не вносится</summary>
    internal static class DeviceRegistry
    {
        /// <summary>
        /// A HashSet holds each device once; EmulatorDevice inherits List's reference equality, so
        /// membership is per object.
        /// </summary>
        public static readonly ICollection<EmulatorDevice> WithPaymentLines = new HashSet<EmulatorDevice>();
    }
}
