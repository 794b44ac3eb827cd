using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// 0x89	Подытог чека
    /// </summary>
    [Command(CommandCode.CheckSubTotalCommand, "Подытог чека", InterceptorType.None, "1.12")]
    internal class CheckSubTotalCommand : TransferableCommand
    {
        public CheckSubTotalCommand(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes.Add(MessageType.OpenedNotEmpty);
        }


        protected override void TransferData()
        {
            base.TransferData();
        }

        protected override CommandMessage DefaultMessage()
        {
            return new CommandMessage(Client, ResultCode.Ok, Client
                .Append(((StrihOperatorMessage)Request).OperatorNumber)
                .Append((ulong)(Client.DeviceState.TotalSum * Client.ClientInfo.ShtrihPrinter.ShtrihV.SumDevisor), 5)
                .GetBuffer());
        }
    }
}
