/*
 * Turns each intercepted device command into a concrete command the cash register logic
 * understands, then hands it to derived interceptors. Intercept first records the cashier, then
 * converts the command and stores the result in Device.DeviceState.DradaRexCommand, then calls
 * ExecuteCommandInternal. ExecuteCommandInternal does nothing here, so the device still runs the
 * original command. A derived class rejects a command only by throwing, through SetErrorCode.
 */
using System;
using System.Linq;
using DradaRex.PrintModule.Business;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Messages;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptors
{
    /// <summary>
    /// Перехватчик команд ФР: команда приходит к нему разобранной (<see cref="DeviceState.DradaRexCommand"/>: открытие, строка,
    /// позиция, сторно, закрытие, аннулирование), и он передаёт чек кассе (<see cref="DeviceState.CasheboxManager"/>).
    /// Команду выполняет ФР; перехватчик может её отвергнуть (<see cref="SetErrorCode"/>).
    /// </summary>
    internal abstract class BaseInterceptor : Interceptor
    {
        private readonly InterceptPrintInfo _printInfo;

        protected BaseInterceptor(ShtrihDevice device)
        {
            Device = device;
            _printInfo = new InterceptPrintInfo(device);
        }

        public ShtrihDevice Device { get; private set; }

        public override void Intercept(Models.ShtrihCommand command)
        {
            Device.DeviceState.Cashier = Device.FindOperator(command.Command.Request).ToString();   // ФР показывает перехватчикам только команды с паролем оператора
            // The converted command is stored before ExecuteCommandInternal runs, so overrides can
            // read it from DeviceState as well as from their parameter.
            Device.DeviceState.DradaRexCommand = ToDradaRexCommand(command);
            ExecuteCommandInternal(Device.DeviceState.DradaRexCommand);
        }

        /// <summary>Разбирает команду; ФР выполнит её сам</summary>
        public virtual void ExecuteCommandInternal(ShtrihCommand command)
        {
        }

        /// <summary>Отвергает команду: ФР отвечает кодом ошибки</summary>
        protected void SetErrorCode(ResultCode code)
        {
            // This throws, so no code after a SetErrorCode call runs.
            throw new ShtrihCommandException(code);
        }

        private ShtrihCommand ToDradaRexCommand(Models.ShtrihCommand view)
        {
            var command = view.Command;
            // The print message is read for every command, even when the result is later picked by
            // the view type or the command code.
            var message = _printInfo.Receive(view);
            var open = message as OpenInfoPanel;
            if (open != null)
                return new StlsCommandOpenCheck(command) { OperationType = open.OperationType };
            // The line check uses the view type, not the message. An open receipt in DeviceState
            // makes the line a fiscal string of that receipt; otherwise it is plain printed text.
            var line = view as Models.PrintLineCommand;
            if (line != null)
                return Device.DeviceState.Receipt != null
                    ? (ShtrihCommand)new IsclFiscalStringOperationRequest(command) { CheckFormatedText = line.Text }
                    : new StlsCommandPrintText(command) { Text = line.Text };
            var position = message as PositionMessage;
            if (position != null)
                return new StlsCommandSale(command) { Taxes = position.Taxes, Price = position.Price, Quantity = position.Quantity, Department = position.Department, Text = position.ProductName };
            var close = message as PrintFiscalEnd;
            if (close != null)
                return new StlsCommandCloseCheck(command) { Taxes = close.Taxes, Discount = close.Discount, Payments = close.Payments, Text = close.Text };
            if (message is CancelDocumentMessage)
                return new StlsCommandCancelCheck(command);
            // Code 0x84 is checked only after every message case, so a matching message takes
            // priority.
            if (command.Request.CommandCode == 0x84)
                return new StlsCommandStorno(command);
            // With no match, the original command is returned unchanged.
            return command;
        }
    }

    /// <summary>Ошибка устройства, которую перехватчик передаёт ФР кодом ошибки</summary>
    internal class ShtrikDeviceException : ShtrihCommandException
    {
        public ShtrikDeviceException(ResultCode resultCode, string message)
            : base(resultCode, message)
        {
        }
    }
}
