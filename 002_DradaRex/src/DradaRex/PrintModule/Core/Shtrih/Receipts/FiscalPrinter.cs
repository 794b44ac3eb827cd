/*
 * Presents fiscal-register commands to a line-based receipt interceptor as stub records and
 * rebuilds the device's open receipt from the documents it collects. FiscalPrinter ties a device
 * to one FiscalContext. ShtrihPrinter.Intercept sets the thread-static FiscalContext.Current to
 * that context, asks the context to convert the command and calls ProcessMessage only for a
 * non-null stub. FiscalContext converts each distinct print message once and caches the last stub.
 * FiscalDocuments stores added documents until a CloseReceipt arrives, then maps pay lines and
 * modifiers into sale and adjustment items and replaces the device's positions. The remaining
 * types are data holders, fixed rate and department lists, an error-code mapping and a decimal
 * parser.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Business;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Messages;

namespace DradaRex.PrintModule.Core.Shtrih.Receipts
{
    /// <summary>ФР, чек которого разбирает перехватчик строк чека</summary>
    internal class FiscalPrinter
    {
        public FiscalPrinter(ShtrihDevice device, InterceptPrintInfo printInfo)
        {
            Device = device;
            // Each printer owns a single context, so the cached message and the collected
            // documents persist across all commands it intercepts.
            Context = new FiscalContext(device, printInfo);
        }

        public ShtrihDevice Device { get; private set; }

        public FiscalContext Context { get; private set; }
    }

    /// <summary>
    /// Перехватчик строк чека (<see cref="FiscalContext"/>): команда ФР приходит к нему как <see cref="StubData"/>,
    /// собранные им документы (<see cref="FiscalContext.Documents"/>) при закрытии становятся чеком ФР. Команду выполняет ФР.
    /// </summary>
    internal abstract class ShtrihPrinter : Interceptors.Interceptor
    {
        private readonly FiscalPrinter _printer;

        protected ShtrihPrinter(FiscalPrinter printer)
        {
            _printer = printer;
        }

        public abstract void ProcessMessage(StubData data);

        public override void Intercept(Models.ShtrihCommand command)
        {
            // Current is set before conversion and processing, so code that reads
            // FiscalContext.Current on this thread sees this printer's context; it stays set after
            // the call returns.
            FiscalContext.Current = _printer.Context;
            var data = _printer.Context.Receive(command);
            // A null stub means the command has no print message or none that maps, so
            // ProcessMessage is skipped.
            if (data != null)
                ProcessMessage(data);
        }

        /// <summary>Отвергает строку: ФР отвечает кодом ошибки</summary>
        protected virtual void ProcessException(KktStatusCode code)
        {
            // The message defaults to the name of the code.
            ProcessException(code, code.ToString());
        }

        protected virtual void ProcessException(KktStatusCode code, string message)
        {
            // UNSUPPORTED_OPERATION maps to CommandNotSupported, and every other code maps to
            // InvalidParameterValue.
            throw new FiscalPrinterException(code, message);
        }
    }

    /// <summary>Чек, который разбирает перехватчик строк чека: текущая строка, документы чека, настройки кассы</summary>
    internal class FiscalContext
    {
        /// <summary>
        /// One slot per thread; other threads see null until they set their own context.
        /// </summary>
        [ThreadStatic]
        private static FiscalContext _current;

        private readonly InterceptPrintInfo _printInfo;
        private readonly ShtrihDevice _device;
        /// <summary>
        /// The last message converted, compared in Receive to detect a repeat.
        /// </summary>
        private ShtrihPrintMessage _message;

        public FiscalContext(ShtrihDevice device, InterceptPrintInfo printInfo)
        {
            _device = device;
            _printInfo = printInfo;
            Documents = new FiscalDocuments(device);
        }

        public static FiscalContext Current
        {
            get { return _current; }
            set { _current = value; }
        }

        /// <summary>Строка (команда ФР), которую сейчас разбирает перехватчик</summary>
        public StubData CurrentData { get; private set; }

        public FiscalDocuments Documents { get; private set; }

        /// <summary>Кассир: оператор открытого чека</summary>
        public string OperationUser
        {
            // Read from the device state on each access.
            get { return _device.DeviceState.Cashier; }
        }

        public T GetSettings<T>() where T : new()
        {
            // Returns a new instance on each call.
            return new T();
        }

        /// <summary>Команда ФР как строка чека (из её сообщения печати); null — команда не печатает чек</summary>
        public StubData Receive(Models.ShtrihCommand command)
        {
            var message = _printInfo.Receive(command);
            // A repeat of the previous message returns the cached stub without converting it
            // again. Because the field starts as null, a null message on the first call returns
            // null.
            if (message == _message)
                return message == null ? null : CurrentData;
            _message = message;
            // CurrentData becomes null for any message ToStub does not map. Positions and
            // cancellations are among those: this converter has no case for them.
            CurrentData = ToStub(message);
            return CurrentData;
        }

        private static StubData ToStub(ShtrihPrintMessage message)
        {
            var open = message as OpenInfoPanel;
            if (open != null)
                return new ReceiptOpenedStub { ReceiptType = open.OperationType };
            var line = message as StringMessage;
            if (line != null)
                return new MessageStub { MessageLine = line.Content };
            var wide = message as WideStringMessage;
            if (wide != null)
                return new MessageStub { MessageLine = wide.Content };
            var modifier = message as ModifierMessage;
            if (modifier != null)
                return new ModifierStub { ModifierType = modifier.ModifierType, Amount = modifier.Sum };
            var close = message as PrintFiscalEnd;
            if (close != null)
                return new BankBillStub { Amount = close.Total, Payments = close.Payments, Change = Math.Max(0, close.Sum - close.Total) };
            return null;
        }
    }

    /// <summary>Документы чека: при закрытии (<see cref="CloseReceipt"/>) его позиции встают в чек ФР вместо позиций команд ФР</summary>
    internal class FiscalDocuments
    {
        private readonly ShtrihDevice _device;
        /// <summary>
        /// Documents in the order they were added; the list is emptied only by DeleteAllDocuments.
        /// </summary>
        private readonly List<object> _documents = new List<object>();

        public FiscalDocuments(ShtrihDevice device)
        {
            _device = device;
        }

        public void DeleteAllDocuments()
        {
            _documents.Clear();
        }

        public void AddDocument(object document)
        {
            _documents.Add(document);
            // Only a CloseReceipt triggers the rebuild, and the rebuild replays every document
            // stored since the last DeleteAllDocuments.
            if (!(document is CloseReceipt))
                return;
            // The most recent pay line, which a following modifier targets; it is null before the
            // first one.
            SaleItem last = null;
            var items = new List<TransactionItem>();
            foreach (var item in _documents)
            {
                var position = item as PayLine;
                if (position != null)
                    items.Add(last = new SaleItem
                    {
                        OperationType = position.ReceiptType, Quantity = position.Quantity, Price = position.Price, Amount = position.Amount,
                        Department = position.Department, TaxGroups = new byte[4], Text = position.Name.Trim()
                    });
                var modifier = item as PayLineModifier;
                if (modifier != null)
                    items.Add(new AdjustmentItem { Type = modifier.Type, Amount = modifier.Type == ModifierTypeEnum.Discount ? -modifier.Amount : modifier.Amount, Target = last });
            }
            // The rebuilt list replaces the device's positions as a whole.
            _device.DeviceState.ReplacePositions(items);
        }
    }

    /// <summary>Строка чека в виде, который разбирает перехватчик</summary>
    internal abstract class StubData
    {
    }

    /// <summary>Открытие чека (0x8D)</summary>
    internal class ReceiptOpenedStub : StubData
    {
        public OperationTypeEnum ReceiptType { get; set; }
    }

    /// <summary>Вложенный документ. Команды ФР эмулятора его не дают</summary>
    internal class Stub : StubData
    {
        public object Next { get; set; }
    }

    /// <summary>Строка текста (0x17, 0x12, 0x2F)</summary>
    internal class MessageStub : StubData
    {
        public string MessageLine { get; set; }
    }

    /// <summary>Итог позиций. Команды ФР эмулятора его не дают</summary>
    internal class PositionsTotalStub : StubData
    {
        public decimal Amount { get; set; }
    }

    /// <summary>Скидка (0x86) или надбавка (0x87)</summary>
    internal class ModifierStub : StubData
    {
        public ModifierTypeEnum ModifierType { get; set; }

        public decimal Amount { get; set; }

        /// <summary>
        /// ToStub never sets Value; only Amount and ModifierType are filled.
        /// </summary>
        public decimal Value { get; set; }
    }

    /// <summary>Подвал чека с оплатами: закрытие (0x85)</summary>
    internal class BankBillStub : StubData
    {
        public decimal Amount { get; set; }

        public string Cashier { get; set; }

        /// <summary>
        /// Filled from the close message's payments; ToStub does not copy or total them.
        /// </summary>
        public List<decimal> Payments { get; set; }

        public decimal Change { get; set; }
    }

    /// <summary>Реквизиты кассы. Команды ФР эмулятора их не дают</summary>
    internal class CashRegisterRequisitesStub : StubData
    {
    }

    /// <summary>Неподдерживаемая операция. Команды ФР эмулятора в этот вид не переводятся</summary>
    internal class UnsupportedStub : StubData
    {
    }

    /// <summary>Код состояния ККТ в ответе перехватчика</summary>
    internal enum KktStatusCode
    {
        EXCEPTION,
        UNSUPPORTED_OPERATION,
        DEVICE_NOT_READY,
        ERROR_UNABLE_READ_FIELDS_DOCUMENT
    }

    /// <summary>Перехватчик отверг строку: ФР отвечает кодом ошибки</summary>
    internal class FiscalPrinterException : ShtrihCommandException
    {
        public FiscalPrinterException(KktStatusCode code, string message)
            : base(code == KktStatusCode.UNSUPPORTED_OPERATION ? ResultCode.CommandNotSupported : ResultCode.InvalidParameterValue, message)
        {
        }
    }

    /// <summary>Ставка НДС кассы, %</summary>
    internal class VatRate
    {
        public decimal Rate { get; set; }
    }

    /// <summary>Ставки НДС кассы: 0, 10, 12, 20 %</summary>
    internal class VatRateCollection : List<VatRate>
    {
        /// <summary>
        /// The collection always holds four rates, in the order 0, 10, 12 and 20.
        /// </summary>
        public VatRateCollection()
            : base(new[] { 0m, 10m, 12m, 20m }.Select(rate => new VatRate { Rate = rate }))
        {
        }
    }

    /// <summary>Отделы ФР 1–16</summary>
    internal class DepartmentCollection : List<byte>
    {
        /// <summary>
        /// Sixteen departments, numbered 1 through 16 in order.
        /// </summary>
        public DepartmentCollection()
            : base(Enumerable.Range(1, 16).Select(number => (byte)number))
        {
        }
    }

    /// <summary>Продажа по ставке НДС</summary>
    internal class Sale
    {
        public VatRate VatRate { get; set; }

        public decimal Amount { get; set; }

        public decimal Vat { get; set; }

        public decimal Refund { get; set; }
    }

    /// <summary>Позиция чека</summary>
    internal class PayLine
    {
        public OperationTypeEnum ReceiptType { get; set; }

        public byte Department { get; set; }

        public string Name { get; set; }

        public decimal Price { get; set; }

        public decimal Quantity { get; set; }

        public decimal Amount { get; set; }

        public Sale[] Sales { get; set; }
    }

    /// <summary>Скидка или надбавка чека</summary>
    internal class PayLineModifier
    {
        public OperationTypeEnum ReceiptType { get; set; }

        public ModifierTypeEnum Type { get; set; }

        public decimal Amount { get; set; }

        public decimal Value { get; set; }

        public Sale[] Sales { get; set; }
    }

    /// <summary>Реквизиты кассы в чеке</summary>
    internal class CashRegisterRequisites
    {
        public OperationTypeEnum ReceiptType { get; set; }

        public string User { get; set; }
    }

    /// <summary>Закрытие чека</summary>
    internal class CloseReceipt
    {
        public OperationTypeEnum ReceiptType { get; set; }

        public decimal Amount { get; set; }

        public string Cashier { get; set; }

        public decimal[] Payments { get; set; }

        public decimal Change { get; set; }

        public Sale[] Sales { get; set; }
    }

    /// <summary>Числа строк чека: запятая или точка</summary>
    internal static class DecimalParser
    {
        public static decimal Parse(string text)
        {
            // Commas become dots before the parse with the invariant culture, so " 12,50 " parses
            // as 12.50. An empty or whitespace-only string throws FormatException.
            return decimal.Parse(text.Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture);
        }
    }

    internal static class Validation
    {
        public static bool HasValue(string value)
        {
            // Null and empty strings give false; a whitespace-only string gives true.
            return !string.IsNullOrEmpty(value);
        }
    }
}
