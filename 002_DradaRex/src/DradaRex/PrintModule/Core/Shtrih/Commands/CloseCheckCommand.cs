using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// 0x8D	Открыть чек
    /// </summary>
    [Command(CommandCode.CloseCheckCommand, "Открыть чек", InterceptorType.None, "1.12")]
    internal class CloseCheckCommand : TransferableCommand
    {
        [StrihCommandParam("OperationType", StrihCommandParamType.Default)]
        public OperationTypeEnum OperationType { get; private set; }

        public CloseCheckCommand(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes
                .Include(MessageType.Available)
                .Include(MessageType.SessionClosed)
                .Include(MessageType.CheckPrinted)
                .Include(MessageType.CheckCanceled);
        }

        protected override void PrepareDeviceState()
        {
            base.PrepareDeviceState();
            if (Client.DeviceState.NotEmptyReceiptIsPrinted)
                return;

            Client.DeviceState.CancelReceiptIfNotHasPassedData();
        }

        protected override void ParseParameters()
        {
            base.ParseParameters();
            var operationType = Client.GetByte();
            OperationType = ConvertOperationType(operationType);
        }

        private OperationTypeEnum ConvertOperationType(byte operationType)
        {
            switch (operationType)
            {
                case 0:
                    return OperationTypeEnum.Sale;
                case 1:
                    return OperationTypeEnum.Outcome;
                case 2:
                    return OperationTypeEnum.Refund;
                case 3:
                    return OperationTypeEnum.Recece;
                default:
                    Message(ResultCode.InvalidParameterValue);
                    break;
            }

            throw new System.ArgumentOutOfRangeException("operationType");
        }

        protected override void TransferData()
        {
            base.TransferData();
            switch (OperationType)
            {
                case OperationTypeEnum.Sale:
                    TargetMessageType = MessageType.OpenedSale;
                    break;
                case OperationTypeEnum.Outcome:
                    TargetMessageType = MessageType.OpenedOutcome;
                    break;
                case OperationTypeEnum.Refund:
                    TargetMessageType = MessageType.OpenedRefund;
                    break;
                case OperationTypeEnum.Recece:
                    TargetMessageType = MessageType.OpenedRececeOrOutcome;
                    break;
            }

            Client.DeviceState.ReopenCheck<CloseCheckCommand>(this);
        }

        protected override CommandMessage DefaultMessage()
        {
            return new CommandMessage(Client.LenReply, new byte[] { ResultCode.Ok.Code, ((StrihOperatorMessage)Request).OperatorNumber });
        }
    }
}
