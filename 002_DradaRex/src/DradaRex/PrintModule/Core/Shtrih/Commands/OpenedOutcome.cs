using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    [Command(CommandCode.Outcome, "Покупка", InterceptorType.None, "1.12")]
    internal class OpenedOutcome : OpenedCheckCommand
    {
        public OpenedOutcome(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes.Add(MessageType.OpenedOutcome);
        }

        public override OperationTypeEnum OperationType
        {
            get { return OperationTypeEnum.Outcome; }
            protected set
            {

            }
        }

        protected override void TransferData()
        {
            base.TransferData();
            TargetMessageType = MessageType.OpenedOutcome;
        }
    }
}
