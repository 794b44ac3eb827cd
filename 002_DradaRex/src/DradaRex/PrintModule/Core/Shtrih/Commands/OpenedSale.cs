using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    [Command(CommandCode.Sale, "Продажа", InterceptorType.None, "1.12")]
    internal class OpenedSale : OpenedCheckCommand
    {
        public OpenedSale(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes.Add(MessageType.OpenedSale);
        }

        public override OperationTypeEnum OperationType
        {
            get { return OperationTypeEnum.Sale; }
            protected set
            {

            }
        }

        protected override void TransferData()
        {
            base.TransferData();
            TargetMessageType = MessageType.OpenedSale;
        }
    }
}
