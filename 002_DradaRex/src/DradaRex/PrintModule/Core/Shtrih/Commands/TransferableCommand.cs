using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.HelpObjects;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    internal abstract class TransferableCommand : RequestCommand
    {
        protected TransferableCommand(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
        }

        protected override void TransferData()
        {
            TransferDataToSchtrih();
        }

        protected override CommandMessage DefaultMessage()
        {
            var constants = Client.ByteConstants.ValueCodeByte;

            if (Client.IsSessionNeedFiscalization)
                return new CommandMessage(constants.MustPerformX);

            return new CommandMessage(GetState(), constants.InvalidMode);
        }
    }
}
