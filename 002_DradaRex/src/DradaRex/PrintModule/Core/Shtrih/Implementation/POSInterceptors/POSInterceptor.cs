/*
 * Turns each register command that a POS program interceptor sees into a parsed command object,
 * and keeps the receipt the interceptor rebuilds. Intercept passes the command to
 * DbBuffer.Receive. Receive asks InterceptPrintInfo for the parsed message, maps it to a command
 * class in ToCommand, records the cashier and appends the result to a list that restarts at each
 * new receipt. The subclass then handles the command in DoCommand and may reject it through
 * RaiseError. The subclass also feeds positions, discounts and roundings into ReceiptBuffer, and
 * its AddClose hands the collected items to the device's open receipt in place of the commands'
 * positions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Business;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Exceptions;
using DradaRex.PrintModule.Core.Shtrih.Interceptors;
using DradaRex.PrintModule.Core.Shtrih.Interfaces;
using DradaRex.PrintModule.Core.Shtrih.Messages;
using DradaRex.PrintModule.Core.Shtrih.Structs;
using DradaRex.PrintModule.Core.Shtrih.Tags;
using DradaRex.PrintModule.Devices.Shtrih.Structs;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Check;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Check.CheckPosition;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Check.CheckTicket;
using DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Text;
using DradaRex.Utils.Dictionaries;

namespace DradaRex.PrintModule.Core.Shtrih.Implementation.POSInterceptors
{
    /// <summary>
    /// Перехватчик POS-программы над ФР (<see cref="CoreDeviceBase{TModel}"/>): каждая команда ФР приходит к нему
    /// разобранной (<see cref="DbBuffer.CurrentCommand"/>: позиция, скидка, строка, подытог, закрытие, аннулирование),
    /// а чек он собирает в буфере ФР (<see cref="DbBuffer.Receipt"/>). Команду выполняет ФР; перехватчик может её отвергнуть.
    /// </summary>
    internal abstract class POSInterceptor : Interceptors.Interceptor
    {
        /// <summary>
        /// Source of the shared DbBuffer, through which every command passes before DoCommand.
        /// </summary>
        protected readonly CoreDeviceBase<ShtrihModel> _deviceService;

        protected POSInterceptor(CoreDeviceBase<ShtrihModel> coreImpl)
        {
            _deviceService = coreImpl;
        }

        public override void Intercept(Models.ShtrihCommand command)
        {
            // Receive records the command first, so the command stays in the buffer's list even if
            // DoCommand rejects it by throwing.
            DoCommand(_deviceService.DbBuffer.Receive(command));
        }

        /// <summary>Разбирает команду; ФР выполнит её сам</summary>
        public abstract void DoCommand(AbstractCommand command);

        /// <summary>Отвергает команду: ФР отвечает кодом ошибки</summary>
        protected void RaiseError(ResultCode code)
        {
            // The thrown ShtrihException carries the code the register answers with. The message
            // text is the same for every code.
            throw new ShtrihException(code, "команда не поддерживается перехватчиком");
        }
    }
}

namespace DradaRex.PrintModule.Devices.Shtrih.Structs
{
    /// <summary>ФР для перехватчиков POS-программ: буфер его команд и чека</summary>
    internal interface CoreDeviceBase<TModel>
    {
        DbBuffer DbBuffer { get; }
    }

    /// <summary>Модель ФР «Штрих»: ФР кассы (<see cref="global::DradaRex.PrintModule.Core.Shtrih.ShtrihDevice"/>)</summary>
    internal class ShtrihModel
    {
    }

    /// <summary>Отдел ФР</summary>
    internal class DepartmentEntity : Department
    {
    }

    /// <summary>
    /// Буфер ФР для перехватчика POS-программы: команды открытого чека в его виде (последняя — <see cref="CurrentCommand"/>),
    /// чек, который он собирает (<see cref="Receipt"/>), кассир и отделы ФР.
    /// </summary>
    internal class DbBuffer : IEnumerable<AbstractCommand>
    {
        private readonly global::DradaRex.PrintModule.Core.Shtrih.ShtrihDevice _device;
        private readonly InterceptPrintInfo _printInfo;
        private readonly List<AbstractCommand> _commands = new List<AbstractCommand>();

        public DbBuffer(global::DradaRex.PrintModule.Core.Shtrih.ShtrihDevice device)
        {
            _device = device;
            // One InterceptPrintInfo per buffer turns each incoming command view into the parsed
            // message that ToCommand uses.
            _printInfo = new InterceptPrintInfo(device);
            Receipt = new ReceiptBuffer(device);
        }

        /// <summary>
        /// Replaced on every Receive, so it holds the last command whatever its type.
        /// </summary>
        public AbstractCommand CurrentCommand { get; private set; }

        public ReceiptBuffer Receipt { get; private set; }

        /// <summary>Кассир, оператор последней команды</summary>
        public string Cashier { get; private set; }

        /// <summary>Сумма коррекций (округлений) чека</summary>
        public decimal Correction { get; private set; }

        /// <summary>Отделы ФР</summary>
        public IEnumerable<T> GetAll<T>()
        {
            // DepartmentSettings is enumerated anew on each call and every entry becomes a
            // DepartmentEntity. Only types a DepartmentEntity can be cast to yield items, so
            // GetAll<string>() returns nothing.
            return new DepartmentSettings().Select(department => new DepartmentEntity { Number = department.Number, Taxes = department.Taxes }).OfType<T>();
        }

        public void AddCorrection(decimal sum)
        {
            // Roundings add up over the receipt: 0.30 and then -0.10 give 0.20. Receive resets the
            // total to 0 when a new receipt starts.
            Correction += sum;
            AppLog.WriteDebug("Перехватчик: округление {0}", sum);
        }

        /// <summary>Команда ФР в виде перехватчика; команды чека копятся до следующего открытия</summary>
        public AbstractCommand Receive(global::DradaRex.PrintModule.Core.Shtrih.Models.ShtrihCommand view)
        {
            var request = view.Command.Request;
            // The cashier comes from the operator found for this request, before the command is
            // parsed.
            Cashier = _device.FindOperator(request).ToString();   // ФР показывает перехватчикам только команды с паролем оператора
            CurrentCommand = ToCommand(view, _printInfo.Receive(view));
            // && binds tighter than ||. The list restarts on an open-receipt command, or on a
            // position that arrives while the device has no receipt.
            if (CurrentCommand is CheckTicketStart || CurrentCommand is StorePosition && _device.DeviceState.Receipt == null)
            {
                _commands.Clear();
                Correction = 0;
            }
            // Every command is appended, including plain AbstractCommand objects for commands
            // ToCommand does not recognise. Enumeration therefore replays the current receipt's
            // commands in arrival order.
            _commands.Add(CurrentCommand);
            return CurrentCommand;
        }

        private AbstractCommand ToCommand(global::DradaRex.PrintModule.Core.Shtrih.Models.ShtrihCommand view, ShtrihPrintMessage message)
        {
            // Order matters here. A print line is recognised from the command view before any
            // parsed message is looked at, and a subtotal is recognised from command code 0x89
            // only after every message type has failed to match.
            var line = view as global::DradaRex.PrintModule.Core.Shtrih.Models.PrintLineCommand;
            if (line != null)
                return new TextCommand { Text = line.Text };
            var open = message as OpenInfoPanel;
            if (open != null)
                return new CheckTicketStart { OperationType = open.OperationType };
            // Tax tags are keyed by their number, and duplicate numbers would make ToDictionary
            // throw. Groups that a message names but the device has no tag for are dropped: groups
            // 1 and 5 with tags 1 to 4 give one TaxItem, for group 1.
            var taxes = _device.Tags.GetTags<TaxTypes>().ToDictionary(tax => tax.Number);
            var position = message as PositionMessage;
            if (position != null)
                return new StorePosition
                {
                    OperationType = position.OperationType, Amount = position.Sum, Price = position.Price, Quantity = position.Quantity, Name = position.ProductName,
                    Department = position.Department, Taxes = position.Taxes.Where(taxes.ContainsKey).Select(group => new TaxItem { Tax = taxes[group] }).ToArray()
                };
            var modifier = message as ModifierMessage;
            // Any modifier type other than Discount is treated as a markup.
            if (modifier != null)
                return new StoreDiscount
                {
                    Amount = modifier.Sum, IsMarkup = modifier.ModifierType != ModifierTypeEnum.Discount, Name = modifier.Text,
                    Taxes = modifier.Taxes.Where(taxes.ContainsKey).Select(group => new TaxItem { Tax = taxes[group] }).ToArray()
                };
            var close = message as PrintFiscalEnd;
            // Change is Sum minus Total, floored at 0: Sum 500 with Total 430 gives 70, and Sum
            // 400 gives 0. Cash is the first payment, or 0 when the list is empty.
            if (close != null)
                return new CheckTicketClose
                {
                    Amount = close.Sum, Change = System.Math.Max(0, close.Sum - close.Total), Payments = close.Payments, Cash = close.Payments.FirstOrDefault(),
                    Taxes = close.Taxes, Text = close.Text
                };
            if (message is CancelDocumentMessage)
                return new CheckTicketCancel();
            if (message is RepeatFiscalEnd)
                return new CheckTicketCopy();
            if (view.Command.Request.CommandCode == 0x89)
                return new CheckTicketSubtotal();
            // A command with no parsed form still gets an object, so Receive never stores null.
            return new AbstractCommand();
        }

        public IEnumerator<AbstractCommand> GetEnumerator()
        {
            // Enumerates the live list. If Receive changes the list during enumeration, the List
            // enumerator throws.
            return _commands.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Чек, который собирает перехватчик: при закрытии его позиции, скидки и округления встают в открытый чек ФР
    /// вместо позиций команд (<see cref="global::DradaRex.PrintModule.Core.Shtrih.DeviceState.ReplacePositions"/>); открывают, закрывают и аннулируют чек команды ФР.
    /// </summary>
    internal class ReceiptBuffer
    {
        private readonly global::DradaRex.PrintModule.Core.Shtrih.ShtrihDevice _device;
        /// <summary>
        /// Sale items and adjustments in arrival order. An adjustment refers to the sale item added
        /// before it.
        /// </summary>
        private readonly List<global::DradaRex.PrintModule.Core.TransactionItem> _items = new List<global::DradaRex.PrintModule.Core.TransactionItem>();

        public ReceiptBuffer(global::DradaRex.PrintModule.Core.Shtrih.ShtrihDevice device)
        {
            _device = device;
        }

        public void StartCheck()
        {
            // Drops anything left over from a receipt that was never closed or cancelled.
            _items.Clear();
        }

        public void AddPosition(PositionItem position)
        {
            _items.Add(new global::DradaRex.PrintModule.Core.SaleItem
            {
                // FixedSum wins over Sum when it is set, and a missing department becomes number
                // 1. Tax numbers are padded with zeros and cut to four, so taxes [2] give 2,0,0,0
                // and a null Taxes gives four zeros.
                OperationType = position.OperationType, Quantity = position.Quantity, Price = position.Price, Amount = position.FixedSum ?? position.Sum,
                Department = position.Department == null ? (byte)1 : position.Department.Number, Text = position.Name,
                TaxGroups = (position.Taxes ?? new TaxItem[0]).Select(tax => tax.Tax.Number).Concat(new byte[4]).Take(4).ToArray()
            });
        }

        /// <summary>Округление: позиция или, если это скидка, скидка на последнюю позицию</summary>
        public void AddRounding(PositionItem rounding)
        {
            // A rounding marked as a discount goes in as a discount, so it adjusts the last sale
            // item instead of adding a separate line. The DiscountItem built here is never a
            // markup.
            if (rounding.IsDiscount)
                AddDiscount(new DiscountItem { OperationType = rounding.OperationType, Sum = rounding.Sum, Name = rounding.Name, Taxes = rounding.Taxes });
            else
                AddPosition(rounding);
        }

        public void AddDiscount(DiscountItem discount)
        {
            _items.Add(new global::DradaRex.PrintModule.Core.AdjustmentItem
            {
                // A discount is stored as a negative amount and a markup as a positive one, so Sum
                // 5 gives -5 or 5. Target is the last sale item added so far, or null if there is
                // none. Tax groups are padded to four as for positions.
                Type = discount.IsMarkup ? ModifierTypeEnum.Markup : ModifierTypeEnum.Discount, Amount = discount.IsMarkup ? discount.Sum : -discount.Sum,
                Target = _items.OfType<global::DradaRex.PrintModule.Core.SaleItem>().LastOrDefault(), Text = discount.Name,
                TaxGroups = (discount.Taxes ?? new TaxItem[0]).Select(tax => tax.Tax.Number).Concat(new byte[4]).Take(4).ToArray()
            });
        }

        public void AddClose(CloseItem close)
        {
            // ToList hands over a copy, so clearing _items afterwards does not empty what the
            // device received.
            _device.DeviceState.ReplacePositions(_items.ToList());
            _items.Clear();
        }

        public void AddCancel(CancelItem cancel)
        {
            // Cancelling discards the items without giving anything to the device.
            _items.Clear();
            AppLog.WriteDebug("Перехватчик: чек {0} аннулирован, кассир {1}", cancel.OperationType, cancel.Cashier);
        }

        /// <summary>Код товара последней позиции</summary>
        public void SetProductCode(string code)
        {
            // This method and the two below only write their value to the debug log and change no
            // item.
            AppLog.WriteDebug("Перехватчик: код товара {0}", code);
        }

        /// <summary>Код маркировки последней позиции</summary>
        public void SetMarkCode(string code)
        {
            AppLog.WriteDebug("Перехватчик: код маркировки {0}", code);
        }

        public void AddTag(object tag)
        {
            AppLog.WriteDebug("Перехватчик: тег {0}", tag);
        }
    }

    /// <summary>Позиция чека, собранная перехватчиком</summary>
    internal class PositionItem
    {
        public OperationTypeEnum OperationType { get; set; }

        /// <summary>
        /// Used as the position amount when FixedSum is null.
        /// </summary>
        public decimal Sum { get; set; }

        /// <summary>Сумма позиции, которая не пересчитывается из цены и количества</summary>
        public decimal? FixedSum { get; set; }

        public decimal Price { get; set; }

        public decimal Quantity { get; set; }

        public string Name { get; set; }

        public string Barcode { get; set; }

        /// <summary>
        /// Null counts as no taxes. Each item's Tax number becomes one of the stored item's tax
        /// groups.
        /// </summary>
        public TaxItem[] Taxes { get; set; }

        public TaxMode TaxMode { get; set; }

        /// <summary>
        /// Null means department 1 when the position is stored.
        /// </summary>
        public Department Department { get; set; }

        /// <summary>Округление в меньшую сторону: скидка</summary>
        public bool IsDiscount { get; set; }
    }

    internal class DiscountItem
    {
        public OperationTypeEnum OperationType { get; set; }

        /// <summary>
        /// Given without a sign; AddDiscount makes it negative unless IsMarkup is set.
        /// </summary>
        public decimal Sum { get; set; }

        public bool IsMarkup { get; set; }

        public string Name { get; set; }

        public TaxItem[] Taxes { get; set; }
    }

    internal class CancelItem
    {
        public OperationTypeEnum OperationType { get; set; }

        public string Cashier { get; set; }
    }

    internal class CloseItem
    {
        public OperationTypeEnum OperationType { get; set; }

        public decimal Sum { get; set; }

        public decimal Change { get; set; }

        public decimal[] Payments { get; set; }

        public decimal Cash { get; set; }

        public int TaxSystem { get; set; }

        public string CustomerContact { get; set; }

        public byte[] Taxes { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Налог позиции: группа ФР, сумма налога и облагаемая сумма</summary>
    internal class TaxItem
    {
        /// <summary>
        /// Its Number is what ReceiptBuffer writes into the item's tax groups.
        /// </summary>
        public TaxTypes Tax { get; set; }

        public decimal TaxSum { get; set; }

        public decimal TaxableSum { get; set; }
    }

    /// <summary>Как налог входит в сумму</summary>
    internal enum TaxMode
    {
        /// <summary>Налог включён в сумму</summary>
        Included
    }
}

namespace DradaRex.PrintModule.Devices.Shtrih.Structs.Commands
{
    /// <summary>Команда ФР в виде перехватчика POS-программы; команда, которую он не разбирает, — этот класс</summary>
    internal class AbstractCommand
    {
    }

    /// <summary>Тег ФН</summary>
    internal class SetSMTag : AbstractCommand
    {
        public object Tag { get; set; }
    }

    /// <summary>Код маркировки</summary>
    internal class MarkCode
    {
        public string Code { get; set; }
    }
}

namespace DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Text
{
    /// <summary>Строка печати (0x17, 0x12, 0x2F)</summary>
    internal class TextCommand : AbstractCommand
    {
        public string Text { get; set; }
    }
}

namespace DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Check
{
    /// <summary>Данные TLV</summary>
    internal class StoreTlv : AbstractCommand
    {
        public object Data { get; set; }
    }

    /// <summary>TLV с кодом маркировки</summary>
    internal class MarkCodeTlv
    {
        public MarkCode Mark { get; set; }
    }

    /// <summary>TLV с двоичным значением</summary>
    internal class BinaryTlv
    {
        public byte[] Value { get; set; }
    }
}

namespace DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Check.CheckPosition
{
    /// <summary>Позиция (0x80–0x83)</summary>
    internal class StorePosition : AbstractCommand
    {
        public OperationTypeEnum OperationType { get; set; }

        public decimal Amount { get; set; }

        public decimal Price { get; set; }

        public decimal Quantity { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Holds only the tax groups the device has a tag for.
        /// </summary>
        public TaxItem[] Taxes { get; set; }

        public Department Department { get; set; }

        public string MarkCode { get; set; }
    }

    /// <summary>Скидка или надбавка (0x86, 0x87)</summary>
    internal class StoreDiscount : AbstractCommand
    {
        public decimal Amount { get; set; }

        public bool IsMarkup { get; set; }

        public string Name { get; set; }

        public TaxItem[] Taxes { get; set; }
    }

    /// <summary>Код маркировки позиции</summary>
    internal class StoreMarkCode : AbstractCommand
    {
        public MarkCode Mark { get; set; }
    }
}

namespace DradaRex.PrintModule.Devices.Shtrih.Structs.Commands.Check.CheckTicket
{
    /// <summary>Открытие чека (0x8D)</summary>
    internal class CheckTicketStart : AbstractCommand
    {
        public OperationTypeEnum OperationType { get; set; }
    }

    /// <summary>Закрытие чека (0x85): оплаты 1–4, сдача, налоги, текст</summary>
    internal class CheckTicketClose : AbstractCommand
    {
        public decimal Amount { get; set; }

        /// <summary>
        /// Never negative, because ToCommand floors it at 0.
        /// </summary>
        public decimal Change { get; set; }

        public List<decimal> Payments { get; set; }

        /// <summary>
        /// The first entry of Payments, or 0 when there is none.
        /// </summary>
        public decimal Cash { get; set; }

        public int TaxSystem { get; set; }

        public string CustomerContact { get; set; }

        public byte[] Taxes { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Подытог (0x89)</summary>
    internal class CheckTicketSubtotal : AbstractCommand
    {
    }

    /// <summary>Аннулирование чека (0x88)</summary>
    internal class CheckTicketCancel : AbstractCommand
    {
    }

    /// <summary>Повтор документа (0x8C)</summary>
    internal class CheckTicketCopy : AbstractCommand
    {
    }
}
