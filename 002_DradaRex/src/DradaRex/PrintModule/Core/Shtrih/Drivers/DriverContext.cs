/*
 * Turns fiscal register commands, intercepted while a POS program prints a receipt, into receipt
 * print elements, and collects the transaction those elements describe. DriverContext asks
 * InterceptPrintInfo for each command's print message and converts it into an element. It converts
 * again only when the message changes, and otherwise hands back the same element.
 * BaseCheckPrintInterceptor passes each non-null element to its subclass, which can reject it by
 * throwing an exception that carries a device result code. TransactionStuffProvider gathers items
 * after StartTransaction and, on the last receipt string, swaps the device's open-receipt
 * positions for them.
 */
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Business;
using DradaRex.PrintModule.Core.Shtrih.CheckData;
using ShtrihCommandException = DradaRex.PrintModule.Core.Shtrih.Commands.ShtrihCommandException;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Messages;
using DradaRex.PrintModule.Core.Shtrih.Models;

namespace DradaRex.PrintModule.Core.Shtrih.Drivers
{
    /// <summary>ФР, команды которого печатают чек POS-программы, и то, что собирают по ним перехватчики печати чека</summary>
    internal class DriverContext
    {
        private readonly InterceptPrintInfo _printInfo;
        /// <summary>
        /// The last message seen and the element built from it. Receive rebuilds the element only
        /// when a new message differs from this one, so consecutive commands that yield the same
        /// message share one element instance.
        /// </summary>
        private ShtrihPrintMessage _message;
        private CheckDataBaseElement _element;

        public DriverContext(ShtrihDevice device, InterceptPrintInfo printInfo)
        {
            Device = device;
            _printInfo = printInfo;
            // The provider gets the same device and print info as this context, so tax groups it
            // reads come from the receipt this context is tracking.
            TransactionStuffProvider = new TransactionStuffProvider(device, printInfo);
            CashRegisterStuffProvider = new CashRegisterStuffProvider();
            CashRegisterInfo = new CashRegisterInfo();
        }

        public ShtrihDevice Device { get; private set; }

        /// <summary>Транзакция (чек), которую собирает перехватчик</summary>
        public TransactionStuffProvider TransactionStuffProvider { get; private set; }

        public CashRegisterStuffProvider CashRegisterStuffProvider { get; private set; }

        public CashRegisterInfo CashRegisterInfo { get; private set; }

        /// <summary>Команда ФР в виде элемента печати чека (из её сообщения печати); null — команда не печатает чек</summary>
        public CheckDataBaseElement Receive(ShtrihCommand command)
        {
            var message = _printInfo.Receive(command);
            // Both fields start as null, so a null message before any real one returns the null
            // element without calling ToElement.
            if (message != _message)
            {
                _message = message;
                _element = ToElement(message);
            }
            return _element;
        }

        /// <summary>
        /// Tries the supported message types in a fixed order and builds from the first match. A
        /// null message or any other type yields null, which interceptors treat as a command that
        /// prints nothing.
        /// </summary>
        private static CheckDataBaseElement ToElement(ShtrihPrintMessage message)
        {
            var open = message as OpenInfoPanel;
            if (open != null)
                return new CheckStart { OperationType = open.OperationType };
            var start = message as StartTextDocument;
            if (start != null)
                return new BaseCheckStart { CheckHeader = start.Text };
            var line = message as StringMessage;
            if (line != null)
                return new CheckPrintText { Text = line.Content };
            var wide = message as WideStringMessage;
            if (wide != null)
                return new CheckPrintText { Text = wide.Content };
            // A position with no department goes to department 1. Otherwise its department number
            // is copied.
            var position = message as PositionMessage;
            if (position != null)
                return new CheckPositionJmt
                {
                    OperationType = position.OperationType, Name = position.ProductName, Quantity = position.Quantity, Price = position.Price,
                    Department = position.Department == null ? (byte)1 : position.Department.Number
                };
            var close = message as PrintFiscalEnd;
            if (close != null)
                return new CheckPrintLastString { Text = close.Text, Lines = new List<string> { close.Text } };
            return null;
        }
    }

    /// <summary>
    /// Перехватчик печати чека, который ничего не меняет в командах ФР
    /// </summary>
    internal class DefaultCheckPrintInterceptor : Interceptors.Interceptor
    {
        public DefaultCheckPrintInterceptor(DriverContext driverContext)
        {
            DriverContext = driverContext;
        }

        public DriverContext DriverContext { get; private set; }

        /// <summary>
        /// Does nothing and never calls Receive, so no element is built and DriverContext's cached
        /// message stays as it was.
        /// </summary>
        public override void Intercept(ShtrihCommand command)
        {
        }
    }

    /// <summary>
    /// Перехватчик печати чека, разбирающий элементы печати (<see cref="DriverContext.Receive"/>); собранная им транзакция
    /// (<see cref="DriverContext.TransactionStuffProvider"/>) становится чеком ФР. Команду выполняет ФР.
    /// </summary>
    internal abstract class BaseCheckPrintInterceptor : Interceptors.Interceptor
    {
        protected readonly DriverContext khazarDriverContext;

        protected BaseCheckPrintInterceptor(DriverContext driverContext)
        {
            khazarDriverContext = driverContext;
        }

        /// <summary>
        /// Receives only non-null elements, once per Intercept call. The same element object may
        /// arrive several times in a row when successive commands map to one print message.
        /// </summary>
        public abstract void IntecceptDataElement(CheckDataBaseElement dataToSend);

        public override void Intercept(ShtrihCommand command)
        {
            var element = khazarDriverContext.Receive(command);
            if (element != null)
                IntecceptDataElement(element);
        }

        /// <summary>Отвергает элемент: ФР отвечает кодом ошибки</summary>
        protected void SetError(BaseCheckItemError error)
        {
            // Never returns. The throw aborts the current element so the register answers with an
            // error code.
            throw new FiscalizationOperationErrorException(error, error.ToString());
        }
    }

    /// <summary>Почему перехватчик печати чека отверг элемент</summary>
    internal enum BaseCheckItemError
    {
        UnsupportedElement,
        PrintCheckError
    }

    /// <summary>Перехватчик печати чека отверг элемент: ФР отвечает кодом ошибки</summary>
    internal class FiscalizationOperationErrorException : ShtrihCommandException
    {
        /// <summary>
        /// UnsupportedElement maps to CommandNotSupported. PrintCheckError, or any other value,
        /// maps to InvalidParameterValue.
        /// </summary>
        public FiscalizationOperationErrorException(BaseCheckItemError error, string message)
            : base(error == BaseCheckItemError.UnsupportedElement ? ResultCode.CommandNotSupported : ResultCode.InvalidParameterValue, message)
        {
        }
    }

    /// <summary>Таблица переходов перехватчика печати чека: нет перехода — <see cref="TransitionTableException"/></summary>
    internal class NmmmContextedTable<TState, TTrigger> : StateMachine<TState, TTrigger>
    {
        public NmmmContextedTable(TState initial)
            : base(initial)
        {
        }

        /// <summary>
        /// Arguments go to Permit unchanged. Trigger comes first, then the source and target
        /// states.
        /// </summary>
        public void AddNext(TTrigger trigger, TState source, TState target)
        {
            Permit(trigger, source, target);
        }

        /// <summary>
        /// Fires the trigger and returns the resulting state. A StateMachineException is rethrown
        /// as TransitionTableException with only its message.
        /// </summary>
        public TState GetNext(TTrigger trigger)
        {
            try
            {
                return Fire(trigger);
            }
            catch (StateMachineException e)
            {
                throw new TransitionTableException(e.Message);
            }
        }
    }

    internal class TransitionTableException : StateMachineException
    {
        public TransitionTableException(string message)
            : base(message)
        {
        }
    }

    /// <summary>Поставщик товара</summary>
    internal class Supplier
    {
        /// <summary>1 — действующий</summary>
        public int IsActual { get; set; }
    }

    /// <summary>Поставщики кассы: один действующий, сама касса</summary>
    internal class CashRegisterStuffProvider
    {
        public CashRegisterStuffProvider()
        {
            // Every new provider starts with exactly one supplier, marked active with 1.
            Suppliers = new List<Supplier> { new Supplier { IsActual = 1 } };
        }

        public List<Supplier> Suppliers { get; private set; }
    }

    /// <summary>Сведения о кассе для чека</summary>
    internal class CashRegisterInfo
    {
        /// <summary>Ссылка на чек; облако её не даёт</summary>
        public string ReferenceLink { get; set; }
    }

    /// <summary>
    /// Транзакция, которую собирает перехватчик печати чека: её позиции при последней строке чека (закрытии)
    /// встают в открытый чек ФР вместо позиций его команд.
    /// </summary>
    internal class TransactionStuffProvider
    {
        private readonly ShtrihDevice _device;
        private readonly InterceptPrintInfo _printInfo;
        /// <summary>
        /// Items in the order AddItemInfo received them. They are kept until StartTransaction
        /// clears them.
        /// </summary>
        private readonly List<ItemInfo> _items = new List<ItemInfo>();

        public TransactionStuffProvider(ShtrihDevice device, InterceptPrintInfo printInfo)
        {
            _device = device;
            _printInfo = printInfo;
        }

        public void StartTransaction()
        {
            _items.Clear();
        }

        /// <summary>Позиция транзакции с налоговыми группами команды позиции, которую сейчас разбирает перехватчик</summary>
        public void AddItemInfo(ItemInfo item)
        {
            _items.Add(item);
            // The receipt's previous message must be a PositionMessage, otherwise the cast throws.
            // Assigning after Add still shows up in the list because the list holds the same
            // object.
            item.TaxGroups = ((PositionMessage)_printInfo.Receipt.PrevMessage).Taxes;
        }

        public void AddItemBarCode(TransactionItemBarCode barCode)
        {
            // Barcode, header and reference link are only logged; nothing is stored for the
            // transaction.
            AppLog.WriteDebug("Перехватчик: штрихкод {0}", barCode.Barcode);
        }

        public void AddTransactionHeader(string header)
        {
            AppLog.WriteDebug("Перехватчик: заголовок {0}", header);
        }

        public void AddReferenceLink(ReferenceLinkInfo referenceLink)
        {
            AppLog.WriteDebug("Перехватчик: ссылка на чек {0}", referenceLink.ReferenceLink);
        }

        public void AddLastString(LastStringInfo lastString)
        {
            // The lastString argument is not read. Each call replaces all device positions with
            // the current items, and an empty list replaces them with none. Amount is Count ×
            // Price rounded to 2 places away from zero, e.g. 3 × 0.335 = 1.005 → 1.01.
            _device.DeviceState.ReplacePositions(_items.Select(item => (TransactionItem)new SaleItem
            {
                OperationType = item.TransactionType, Quantity = item.Count, Price = item.Price, Amount = System.Math.Round(item.Count * item.Price, 2, System.MidpointRounding.AwayFromZero),
                Department = item.Department, TaxGroups = item.TaxGroups, Text = item.Name
            }).ToList());
        }
    }
}
