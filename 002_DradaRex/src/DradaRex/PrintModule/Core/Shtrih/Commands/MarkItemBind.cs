using System;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// 0xFF67	Привязка маркированного товара к позиции
    /// </summary>
    [Command(CommandCode.MarkItemBind, "Привязка маркированного товара к позиции", InterceptorType.None, "1.16")]
    internal class MarkItemBind : ShtrihCommandBase<StrihMessage>
    {
        public byte LenText { get; private set; }
        public byte[] Text { get; private set; }

        [StrihCommandParam("Mark", StrihCommandParamType.Hex2)]
        public MarkCode Mark { get; private set; }

        public MarkItemBind(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes.Add(MessageType.Shtrih);
        }

        protected override void ParseParameters()
        {
            base.ParseParameters();
            var lenText = Client.GetByte();
            LenText = lenText;
            Text = Client.GetByteArray();

            if (Text.Length != LenText)
            {
                Message(ResultCode.InvalidParameterValue, Resources.String.Strings.InvalidMarkLength);
                return;
            }

            Text = BytesConverter.Reverse(Text, true);
            Mark = new MarkCode(Text);
        }

        protected override CommandMessage DefaultMessage()
        {
            return new CommandMessage(
                Client.LenReply,
                Client
                    .Append(ResultCode.Ok.Code)
                    .Append(Mark.Length)
                    .Append(Mark.Data)
                    .GetBuffer()
                );
        }
    }
}
