using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.Utils.Dictionaries;

namespace DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands
{
    /// <summary>
    /// Команда ФР в виде, который разбирают перехватчики команд (<see cref="Interceptors.BaseInterceptor"/>): сама команда ФР
    /// с её разобранными параметрами; выполняется она как команда ФР.
    /// </summary>
    internal abstract class StlsCommand : ShtrihCommand
    {
        private readonly ShtrihCommand _command;

        protected StlsCommand(ShtrihCommand command)
            : base(command.Device, command.Request)
        {
            _command = command;
        }

        public override ShtrihCommandStruct Execute()
        {
            return _command.Execute();
        }
    }

    /// <summary>Открытие чека (0x8D)</summary>
    internal class StlsCommandOpenCheck : StlsCommand
    {
        public StlsCommandOpenCheck(ShtrihCommand command) : base(command) { }

        public OperationTypeEnum OperationType { get; set; }
    }

    /// <summary>Строка чека, пока чек открыт (0x17, 0x12, 0x2F): реквизит позиции</summary>
    internal class IsclFiscalStringOperationRequest : StlsCommand
    {
        public IsclFiscalStringOperationRequest(ShtrihCommand command) : base(command) { }

        public string CheckFormatedText { get; set; }
    }

    /// <summary>Строка вне чека</summary>
    internal class StlsCommandPrintText : StlsCommand
    {
        public StlsCommandPrintText(ShtrihCommand command) : base(command) { }

        public string Text { get; set; }
    }

    /// <summary>Позиция (0x80–0x83)</summary>
    internal class StlsCommandSale : StlsCommand
    {
        public StlsCommandSale(ShtrihCommand command) : base(command) { }

        public byte[] Taxes { get; set; }

        public decimal Price { get; set; }

        public decimal Quantity { get; set; }

        /// <summary>Отдел; null — не задан (0)</summary>
        public Department Department { get; set; }

        /// <summary>Система налогообложения; в команде ФР её нет</summary>
        public byte? TaxationSystem { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Закрытие чека (0x85)</summary>
    internal class StlsCommandCloseCheck : StlsCommand
    {
        public StlsCommandCloseCheck(ShtrihCommand command) : base(command) { }

        public byte[] Taxes { get; set; }

        public decimal Discount { get; set; }

        public List<decimal> Payments { get; set; }

        public string Text { get; set; }

        public decimal Rounding { get; set; }

        public string CustomerContact { get; set; }

        public byte? TaxationSystem { get; set; }

        public decimal[] TaxSums { get; set; }
    }

    /// <summary>Аннулирование чека (0x88)</summary>
    internal class StlsCommandCancelCheck : StlsCommand
    {
        public StlsCommandCancelCheck(ShtrihCommand command) : base(command) { }
    }

    /// <summary>Сторно (0x84)</summary>
    internal class StlsCommandStorno : StlsCommand
    {
        public StlsCommandStorno(ShtrihCommand command) : base(command) { }
    }
}
