using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    [Command(CommandCode.Receece, "Возврат покупки", InterceptorType.None, "1.12")]
    internal class OpenedRececeOrOutcome : OpenedCheckCommand
    {
        public OpenedRececeOrOutcome(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes.Add(MessageType.OpenedRececeOrOutcome);
        }

        public override OperationTypeEnum OperationType
        {
            get { return OperationTypeEnum.Recece; }
            protected set
            {

            }
        }

        protected override void TransferData()
        {
            base.TransferData();
            TargetMessageType = MessageType.OpenedRececeOrOutcome;
        }
    }
}
