/*
 * Turns raw fiscal-register commands into views for receipt interceptors and routes the positions
 * and modifiers they collect into the device's open receipt. PrintContext holds a thread-static
 * current instance, the device, the command being parsed, a cashier name and named print
 * parameters. View switches on the command code to build a print-line, open, close or cancel view,
 * reading payment sums from the request bytes. PrintReceipt writes sale and adjustment items
 * straight into DeviceState.Receipt and only logs other receipt items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Models.Tokens;
using DradaRex.PrintModule.Core.Shtrih.Models.Tokens.Values;
using ShtrihCommand = DradaRex.PrintModule.Core.Shtrih.Models.ShtrihCommand;
using OpenReceiptCommand = DradaRex.PrintModule.Core.Shtrih.Models.OpenReceiptCommand;
using PrintLineCommand = DradaRex.PrintModule.Core.Shtrih.Models.PrintLineCommand;
using CloseReceiptCommand = DradaRex.PrintModule.Core.Shtrih.Models.CloseReceiptCommand;
using CancelReceiptCommand = DradaRex.PrintModule.Core.Shtrih.Models.CancelReceiptCommand;
using UnsupportedCommand = DradaRex.PrintModule.Core.Shtrih.Models.UnsupportedCommand;

namespace DradaRex.PrintModule.Core.Shtrih.Port
{
    /// <summary>
    /// То, что видит перехватчик ФР: текущая команда в его виде (<see cref="View"/>), параметры и чек ФР.
    /// </summary>
    internal class PrintContext
    {
        /// <summary>
        /// Each thread has its own slot, so a context set on one thread reads as null on every
        /// other thread until it is set there.
        /// </summary>
        [ThreadStatic]
        private static PrintContext _current;

        /// <summary>
        /// Holds only parameters that were set explicitly; the indexer supplies the default for any
        /// other name.
        /// </summary>
        private readonly Dictionary<string, int> _parameters = new Dictionary<string, int>();

        public PrintContext(ShtrihDevice device)
        {
            Device = device;
            // One PrintReceipt per context, bound to the same device, so receipt writes from this
            // context reach that device's open receipt.
            Receipt = new PrintReceipt(device);
        }

        /// <summary>Контекст ФР, команду которого сейчас разбирают перехватчики</summary>
        public static PrintContext Current
        {
            get { return _current; }
            set { _current = value; }
        }

        public ShtrihDevice Device { get; private set; }

        public ShtrihCommand CurrentCommand { get; set; }

        public PrintReceipt Receipt { get; private set; }

        /// <summary>Кассир, оператор последней команды</summary>
        public string Cashier { get; set; }

        /// <summary>Параметр печати; не заданный — 1</summary>
        public int this[string name]
        {
            get
            {
                int value;
                // A name that was never set reads as 1, not 0; setting it overwrites any earlier
                // value.
                return _parameters.TryGetValue(name, out value) ? value : 1;
            }
            set { _parameters[name] = value; }
        }

        public T GetDictionary<T>() where T : new()
        {
            // Returns a new instance on each call, so nothing set on one result is seen by the
            // next.
            return new T();
        }

        /// <summary>Команда ФР в виде, который разбирают перехватчики: строки печати, открытие, закрытие, аннулирование чека</summary>
        public ShtrihCommand View(Commands.ShtrihCommand command)
        {
            var data = command.Request.Data;
            // Only the codes listed below get a specialised view; every other code falls through
            // to the generic wrapping after the switch.
            switch (command.Request.CommandCode)
            {
                case 0x12:
                case 0x17:
                    // The first five data bytes are dropped and the rest is decoded as the line
                    // text; with five bytes or fewer an empty array is decoded.
                    return new PrintLineCommand(command, TextEncoder.Decode(data.Skip(5).ToArray()));
                case 0x2F:
                    // Same as the lines above, but six leading bytes are dropped.
                    return new PrintLineCommand(command, TextEncoder.Decode(data.Skip(6).ToArray()));
                case 0x8D:
                    // Needs at least five bytes and a fifth byte of 0–3 to index OperationTypes
                    // (data[4] = 2 picks OperationTypes[2]); any other value yields a generic
                    // view, so the array is never indexed out of range.
                    return data.Length > 4 && data[4] < 4 ? new OpenReceiptCommand(command, OpenReceiptCommand.OperationTypes[data[4]]) : new ShtrihCommand(command);
                case 0x85:
                    // Four 5-byte money fields at offsets 4, 9, 14 and 19 are read and summed.
                    var payments = Enumerable.Range(0, 4).Sum(i => ReadMoney(data, 4 + 5 * i));
                    // The raw sum is scaled by the register multiplier: a raw total of 15000 with
                    // a multiplier of 100 gives 150. The section comes from a freshly built
                    // SectionDictionary.
                    return new CloseReceiptCommand(command, payments / Device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier, GetDictionary<SectionDictionary>().First());
                case 0x88:
                    return new CancelReceiptCommand(command);
            }
            // Commands that arrived as UnknownCommand become an UnsupportedCommand view; all
            // others get a plain wrapper.
            return command is UnknownCommand ? new UnsupportedCommand(command) : new ShtrihCommand(command);
        }

        private static decimal ReadMoney(byte[] data, int offset)
        {
            // Builds a little-endian value from up to five bytes, so bytes 10 27 00 00 00 (hex)
            // give 0x2710 = 10000. Bytes past the end of data are not read and count as zero.
            ulong value = 0;
            for (int i = 0; i < 5 && offset + i < data.Length; i++)
                value |= (ulong)data[offset + i] << (8 * i);
            return value;
        }
    }

    /// <summary>
    /// Чек ФР для перехватчика: позиции и скидки, собранные из строк чека, идут в открытый чек ФР
    /// (<see cref="DeviceState.Receipt"/>); его открывают, закрывают и аннулируют сами команды ФР.
    /// </summary>
    internal class PrintReceipt
    {
        private readonly ShtrihDevice _device;

        public PrintReceipt(ShtrihDevice device)
        {
            _device = device;
        }

        /// <summary>Начало чека: чек ФР открывает команда открытия чека</summary>
        public void Start()
        {
        }

        public void Add(PositionItem position)
        {
            // Each position becomes its own sale line with empty tax groups and a trimmed name.
            _device.DeviceState.Receipt.Add(new SaleItem
            {
                OperationType = position.OperationType, Quantity = position.Quantity, Price = position.Price, Amount = position.Amount,
                Department = position.Section, TaxGroups = new byte[4], Text = position.Name.Trim()
            });
        }

        public void Add(ModifierItem modifier)
        {
            // The adjustment attaches to the most recent sale already in the receipt, or to null
            // if there is none. SignedAmount makes a discount of 5 into -5.
            _device.DeviceState.Receipt.Add(new AdjustmentItem
            {
                Type = modifier.ModifierType, Amount = modifier.SignedAmount, Target = _device.DeviceState.Receipt.OfType<SaleItem>().LastOrDefault()
            });
        }

        /// <summary>Оплата и аннулирование: их выполняют команды закрытия и аннулирования чека ФР</summary>
        public void Add(ReceiptItem item)
        {
            // Nothing is added to the receipt here; the item is only logged.
            AppLog.WriteDebug("Перехватчик: {0} на {1}", item.GetType().Name, item.Amount);
        }

        /// <summary>Коррекция итога чека до суммы закрытия: позиция, сторно — скидка</summary>
        public void AddCorrection(PositionItem correction)
        {
            // A storno correction becomes an untargeted discount with its amount negated, so 3
            // becomes -3. Any other correction is added as a normal sale position.
            if (correction.IsStorno)
                _device.DeviceState.Receipt.Add(new AdjustmentItem { Type = ModifierTypeEnum.Discount, Amount = -correction.Amount });
            else
                Add(correction);
        }
    }
}
