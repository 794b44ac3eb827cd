using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    [Command(CommandCode.Refund, "Возврат продажи", InterceptorType.None, "1.12")]
    internal class OpenedRefund : OpenedCheckCommand
    {

        public OpenedRefund(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes.Add(MessageType.OpenedRefund);
        }

        public override OperationTypeEnum OperationType
        {
            get { return OperationTypeEnum.Refund; }
            protected set
            {

            }
        }

        protected override void TransferData()
        {
            base.TransferData();
            TargetMessageType = MessageType.OpenedRefund;
        }
    }
}
