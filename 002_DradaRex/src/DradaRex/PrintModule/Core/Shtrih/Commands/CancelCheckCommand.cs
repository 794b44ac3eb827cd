using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// 0x88	Аннулирование чека
    /// </summary>

    [Command(CommandCode.CancelCheckCommand, "Аннулирование чека", InterceptorType.None, "1.12")]
    internal class CancelCheckCommand : TransferableCommand
    {
        public CancelCheckCommand(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes
                .Include(MessageType.OpenedSale)
                .Include(MessageType.OpenedOutcome)
                .Include(MessageType.OpenedRefund)
                .Include(MessageType.OpenedRececeOrOutcome);
        }

        protected override void CheckSessionState()
        {
        }

        protected override void TransferData()
        {
            var state = !Client.ClientInfo.ShtrihPrinter.CloseOnCancel
                ? ((ShtrihDeviceState)Client.DeviceState).LastState.MessageType
                : MessageType.Closed;

            TargetMessageType = state;
            Client.DeviceState.CancelReceipt();
            Client.DeviceState.ReopenCheck<CancelCheckCommand>(this);
        }

        protected override CommandMessage DefaultMessage()
        {
            return new CommandMessage(Client, ResultCode.Ok, new byte[] { ((StrihOperatorMessage)Request).OperatorNumber });
        }
    }
}
