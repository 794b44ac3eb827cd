using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Models.Tokens;
using DradaRex.PrintModule.Core.Shtrih.Models.Tokens.Values;

namespace DradaRex.PrintModule.Core.Shtrih.Models
{
    /// <summary>
    /// Команда ФР в виде, который разбирают перехватчики (<see cref="Port.PrintContext.View"/>): строки печати, открытие,
    /// закрытие, аннулирование чека; другие команды — этот класс. Выполняет её сама команда ФР (<see cref="Command"/>).
    /// </summary>
    internal class ShtrihCommand
    {
        public ShtrihCommand(Commands.ShtrihCommand command)
        {
            Command = command;
        }

        public Commands.ShtrihCommand Command { get; private set; }
    }

    /// <summary>Открытие чека (0x8D)</summary>
    internal class OpenReceiptCommand : ShtrihCommand
    {
        /// <summary>Типы чека 0–3 команды открытия</summary>
        public static readonly OperationTypeEnum[] OperationTypes = { OperationTypeEnum.Sale, OperationTypeEnum.Outcome, OperationTypeEnum.Refund, OperationTypeEnum.Recece };

        public OpenReceiptCommand(Commands.ShtrihCommand command, OperationTypeEnum operationType)
            : base(command)
        {
            OperationType = operationType;
        }

        public OperationTypeEnum OperationType { get; private set; }
    }

    /// <summary>Строка печати (0x17, 0x12, 0x2F)</summary>
    internal class PrintLineCommand : ShtrihCommand
    {
        public PrintLineCommand(Commands.ShtrihCommand command, string text)
            : base(command)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    /// <summary>Закрытие чека (0x85): сумма оплат</summary>
    internal class CloseReceiptCommand : ShtrihCommand
    {
        public CloseReceiptCommand(Commands.ShtrihCommand command, decimal sum, byte section)
            : base(command)
        {
            Sum = sum;
            Section = section;
        }

        public decimal Sum { get; private set; }

        public byte Section { get; private set; }
    }

    /// <summary>Аннулирование чека (0x88)</summary>
    internal class CancelReceiptCommand : ShtrihCommand
    {
        public CancelReceiptCommand(Commands.ShtrihCommand command)
            : base(command)
        {
        }
    }

    /// <summary>Команда, которой нет в эмуляторе</summary>
    internal class UnsupportedCommand : ShtrihCommand
    {
        public UnsupportedCommand(Commands.ShtrihCommand command)
            : base(command)
        {
        }
    }

    /// <summary>Оплата отдельной командой: в протоколе ФР её нет, оплаты несёт закрытие чека</summary>
    internal abstract class PaymentCommand : ShtrihCommand
    {
        protected PaymentCommand(Commands.ShtrihCommand command)
            : base(command)
        {
        }

        public decimal Sum { get; set; }

        public decimal Change { get; set; }

        public List<string> Attributes { get; set; }

        public string Comment { get; set; }

        public PaymentEntry[] Payments { get; set; }
    }

    /// <summary>Печать готовой позиции: в протоколе ФР её нет, позиции несут команды продажи</summary>
    internal abstract class PrintPositionCommand : ShtrihCommand
    {
        protected PrintPositionCommand(Commands.ShtrihCommand command)
            : base(command)
        {
        }

        public PositionItem Position { get; set; }
    }
}
