/*
 * Turns each fiscal-register command that check interceptors see into a print message and keeps
 * the messages of the current document. Receive caches the last command, so interceptors sharing
 * one instance get the same message object. It then calls ToMessage to decode the request bytes,
 * clears the receipt when a document starts and appends each non-null message. ToMessage reads
 * little-endian numbers through Read and scales money by the register multiplier from the device
 * state. InterceptReceipt exposes the latest message, the report handler and the device's last
 * document number.
 */
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih;
using TextEncoder = DradaRex.PrintModule.Core.Shtrih.Commands.TextEncoder;
using DradaRex.PrintModule.Core.Shtrih.Messages;
using DradaRex.PrintModule.Core.Shtrih.Models;
using DradaRex.PrintModule.Core.Shtrih.Models.Tokens.Values;
using DradaRex.Utils.Dictionaries;

namespace DradaRex.PrintModule.Business
{
    /// <summary>
    /// Печать, которую видят перехватчики чека: каждая команда ФР в виде сообщения печати (<see cref="Receive"/>)
    /// и сообщения текущего документа (<see cref="Receipt"/>). Один на ФР: все его перехватчики видят одно сообщение на команду.
    /// </summary>
    internal class InterceptPrintInfo
    {
        /// <summary>
        /// Command and message from the previous Receive. A repeat call with the same command
        /// object, compared by reference, returns the cached message without adding it to Receipt
        /// again.
        /// </summary>
        private ShtrihCommand _lastCommand;
        private ShtrihPrintMessage _lastMessage;
        /// <summary>
        /// Set when a print line outside a receipt starts a text document; command 0x25 clears it,
        /// so only the first such line yields StartTextDocument.
        /// </summary>
        private bool _textDocument;
        /// <summary>
        /// True after an end or cancel message, and it stays true across commands that give no
        /// message; command 0x10 yields ResultQuery only in this state.
        /// </summary>
        private bool _documentEnded;

        public InterceptPrintInfo(ShtrihDevice device)
        {
            Device = device;
            Receipt = new InterceptReceipt(device);
        }

        public ShtrihDevice Device { get; private set; }

        public InterceptReceipt Receipt { get; private set; }

        /// <summary>Сообщение печати команды; null — команда не печатает</summary>
        public ShtrihPrintMessage Receive(ShtrihCommand command)
        {
            if (command == _lastCommand)
                return _lastMessage;
            _lastCommand = command;
            _lastMessage = ToMessage(command);
            if (_lastMessage is DocumentStartMessage)
                Receipt.Clear();
            if (_lastMessage != null)
                Receipt.Add(_lastMessage);
            // Any non-null message other than end or cancel resets the flag, while a null message
            // keeps its previous value.
            _documentEnded = _lastMessage is DocumentEndMessage || _lastMessage is CancelDocumentMessage || _documentEnded && _lastMessage == null;
            return _lastMessage;
        }

        private ShtrihPrintMessage ToMessage(ShtrihCommand command)
        {
            var data = command.Command.Request.Data;
            var code = command.Command.Request.CommandCode;
            var line = command as PrintLineCommand;
            if (line != null)
            {
                // Command 0x12 always gives a wide string, whether or not a receipt is open.
                if (code == 0x12)
                    return new WideStringMessage { Content = line.Text };
                if (Device.DeviceState.Receipt != null)
                    return new StringMessage { Content = line.Text };
                if (_textDocument)
                    return null;
                _textDocument = true;
                return new StartTextDocument { Text = line.Text };
            }
            var open = command as OpenReceiptCommand;
            if (open != null)
                return new OpenInfoPanel { OperationType = open.OperationType };
            var close = command as CloseReceiptCommand;
            if (close != null)
            {
                // Four payments of five bytes each, read at offsets 4, 9, 14 and 19 and divided by
                // the multiplier. After them come the discount (two bytes at 24, divided by 100),
                // four tax bytes at 26 and the text from offset 30.
                var payments = Enumerable.Range(0, 4).Select(i => Read(data, 4 + 5 * i, 5) / Multiplier).ToList();
                return new PrintFiscalEnd
                {
                    Sum = payments.Sum(), Total = Device.DeviceState.TotalSum, Payments = payments, Discount = Read(data, 24, 2) / 100,
                    Taxes = data.Skip(26).Take(4).ToArray(), Text = TextEncoder.Decode(data.Skip(30).ToArray())
                };
            }
            if (command is CancelReceiptCommand)
                return new CancelDocumentMessage();
            switch (code)
            {
                case 0x80:
                case 0x81:
                case 0x82:
                case 0x83:
                    // The department byte is read only when data is longer than 14 bytes; zero or
                    // absent leaves Department null.
                    var department = data.Length > 14 ? data[14] : (byte)0;
                    // Quantity is divided by 1000, so a raw 1500 gives 1.5. Sum is quantity times
                    // price rounded to 2 places away from zero, so 1.5 × 0.35 = 0.525 becomes
                    // 0.53; code minus 0x80 gives operation type index 0 to 3.
                    var quantity = Read(data, 4, 5) / 1000;
                    var price = Read(data, 9, 5) / Multiplier;
                    return new PositionMessage
                    {
                        OperationType = OpenReceiptCommand.OperationTypes[code - 0x80], Quantity = quantity, Price = price, Sum = System.Math.Round(quantity * price, 2, System.MidpointRounding.AwayFromZero),
                        Department = department == 0 ? null : new DepartmentSettings().FirstOrDefault(d => d.Number == department),
                        Taxes = data.Skip(15).Take(4).ToArray(), ProductName = TextEncoder.Decode(data.Skip(19).ToArray())
                    };
                case 0x86:
                case 0x87:
                    return new PositionModifierMessage
                    {
                        ModifierType = code == 0x86 ? ModifierTypeEnum.Discount : ModifierTypeEnum.Markup, Sum = Read(data, 4, 5) / Multiplier, Taxes = data.Skip(9).Take(4).ToArray(),
                        Text = TextEncoder.Decode(data.Skip(13).ToArray())
                    };
                case 0x25:
                    _textDocument = false;
                    return new DocumentEndMessage();
                case 0x8C:
                    return new RepeatFiscalEnd();
                case 0x10:
                    return _documentEnded ? new ResultQuery() : null;
            }
            // Other codes do not print and yield null.
            return null;
        }

        /// <summary>
        /// Divisor that turns raw register money into currency, read from the device state on each
        /// access.
        /// </summary>
        private decimal Multiplier
        {
            get { return Device.DeviceState.CasheboxManager.StatePOS.RegisterMultiplier; }
        }

        /// <summary>Число из байтов данных команды (младший байт первым)</summary>
        internal static decimal Read(byte[] data, int offset, int count)
        {
            // Little-endian: the byte at offset+i is shifted by 8·i, so bytes 0x10 0x27 give
            // 10000. The loop stops at the end of data, so a short request gives a smaller value
            // instead of throwing.
            ulong value = 0;
            for (int i = 0; i < count && offset + i < data.Length; i++)
                value |= (ulong)data[offset + i] << (8 * i);
            return value;
        }
    }

    /// <summary>Сообщения текущего документа, его задания и номер</summary>
    internal class InterceptReceipt : List<ShtrihPrintMessage>
    {
        private readonly ShtrihDevice _device;

        public InterceptReceipt(ShtrihDevice device)
        {
            _device = device;
            ReportHandler = new ReceiptReportHandler(device);
        }

        /// <summary>Последнее сообщение: то, которое перехватчик сейчас разбирает</summary>
        public ShtrihPrintMessage PrevMessage
        {
            // Null while the receipt is empty.
            get { return Count == 0 ? null : this[Count - 1]; }
        }

        public ReceiptReportHandler ReportHandler { get; private set; }

        /// <summary>Номер последнего документа ФР</summary>
        public ushort DocumentNumber
        {
            // Read live from the device metrics, not stored.
            get { return _device.DeviceState.Metrics.DocumentNumber; }
        }

        /// <summary>
        /// Returns a new default instance on each call; nothing is cached.
        /// </summary>
        public T GetSettings<T>() where T : new()
        {
            return new T();
        }
    }
}
