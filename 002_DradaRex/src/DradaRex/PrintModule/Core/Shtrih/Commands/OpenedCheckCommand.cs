using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.HelpObjects;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    internal abstract partial class OpenedCheckCommand : RequestCommand
    {
        public string AccountingAttribute { get; set; }

        public PayAttribute AttributeOfPay { get; set; }

        protected OpenedCheckCommand(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes
                .Include(MessageType.Available)
                .Include(MessageType.SessionClosed)
                .Include(MessageType.CheckPrinted)
                .Include(MessageType.CheckCanceled);

        }


        public override decimal Amount
        {
            get
            {
                return Sum;
            }
        }

        protected override void PrepareDeviceState()
        {
            base.PrepareDeviceState();
            if (Client.DeviceState.NotEmptyReceiptIsPrinted)
                return;

            Client.DeviceState.CancelReceiptIfNotHasPassedData();
        }
    }
}
