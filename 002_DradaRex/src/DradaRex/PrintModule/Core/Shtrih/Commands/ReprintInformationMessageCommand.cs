using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// 0x8C	Повтор документа
    /// </summary>
    [Command(CommandCode.ReprintInformationMessageCommand, "Повтор документа", InterceptorType.None, "1.12")]
    internal class ReprintInformationMessageCommand : ShtrihCommandBase<StrihMessage>
    {
        public ReprintInformationMessageCommand(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes
                .Include(MessageType.Available)
                .Include(MessageType.Closed);
        }

        protected override void HandleIncomingParameters()
        {
            base.HandleIncomingParameters();
            if (!Client.DeviceState.HasNotShownMoneyOrActionsMsg)
                return;

            Message(ResultCode.UnavaliableInProgress);
        }

        protected override void TransferData()
        {
            base.TransferData();
            ShtrihHandler.GetInfoFromLastFiscalMessage(Client, Client.DeviceState);
        }

        protected override CommandMessage DefaultMessage()
        {
            return new CommandMessage(Client, ResultCode.Ok);
        }
    }
}
