using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    internal abstract class ItemBaseCommand : ModifiableCommand
    {
        [StrihCommandParam("ModifierType", StrihCommandParamType.Default)]
        public abstract ModifierTypeEnum ModifierType { get; }

        [StrihCommandParam("Amount", StrihCommandParamType.Default)]
        public override decimal Amount { get; protected set; }

        [StrihCommandParam("Text", StrihCommandParamType.Default)]
        public string Text { get; private set; }

        protected ItemBaseCommand(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes.Add(MessageType.OpenedSale);
            TargetMessageTypes.Add(MessageType.OpenedRefund);
            TargetMessageTypes.Add(MessageType.OpenedRececeOrOutcome);
            TargetMessageTypes.Add(MessageType.OpenedOutcome);
        }

        protected override void ParseParameters()
        {
            base.ParseParameters();
            Amount = Client.GetMoney(5) / Client.ClientInfo.ShtrihPrinter.ShtrihV.SumDevisor;
            ParseTaxes();
            ParseExtraFields();
            Text = ShtrihEncoding.GetString(Client.GetByteArray());
        }

        protected override void HandleIncomingParameters()
        {
            base.HandleIncomingParameters();
            if (Client.ClientInfo[StringResources.Get("", 61646)] != 1)
                return;

            if (Modifiers.Where(m => m.Target != null).Any())
                Message(ResultCode.InvalidOperation, StringResources.Get("", 61063));
        }

        protected override void TransferData()
        {
            base.TransferData();
            Client.DeviceState.ReopenCheck<ItemBaseCommand>(this);
        }

        protected override CommandMessage DefaultMessage()
        {
            return new CommandMessage(Client.LenReply, new byte[] { ResultCode.Ok.Code, ((StrihOperatorMessage)Request).OperatorNumber });
        }
    }
}
