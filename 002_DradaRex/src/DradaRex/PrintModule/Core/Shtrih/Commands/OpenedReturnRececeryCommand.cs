using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    [Command(CommandCode.Storno, "Сторно", InterceptorType.None, "1.12")]
    internal partial class OpenedReturnRececeryCommand : RequestCommand, IInterceptCommand
    {
        public OpenedReturnRececeryCommand(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes
                .Include(MessageType.OpenedSale)
                .Include(MessageType.OpenedOutcome)
                .Include(MessageType.OpenedRefund)
                .Include(MessageType.OpenedRececeOrOutcome);
        }


        public override OperationTypeEnum OperationType
        {
            get { return Client.DeviceState.CurrentOperation; }
            protected set
            {

            }
        }


        public override decimal Amount
        {
            get
            {
                return -Sum;
            }
        }
    }
}
