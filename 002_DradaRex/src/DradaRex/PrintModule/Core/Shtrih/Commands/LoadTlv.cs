using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// 0xFF4D	Передать произвольную TLV структуру привязанную к операции
    /// </summary>
    [Command(CommandCode.LoadTlv, "Передать произвольную TLV структуру привязанную к операции",	InterceptorType.None, "1.16")]
    internal class LoadTlv : ShtrihCommandBase<StrihMessage>
    {
        public byte[] Tlv { get; private set; }
        
        [StrihCommandParam("Tag", StrihCommandParamType.Hex2)]
        public TlvTag Tag { get; private set; }

        public LoadTlv(IShtrihInProc parent, CommandMessage data) :
            base(parent, data)
        {
            TargetMessageTypes.Add(MessageType.Shtrih);
        }


        protected override void ParseParameters()
        {
            base.ParseParameters();
            Tlv = Client.GetByteArray();

            Tlv = ByteHelpers.ToReverse(Tlv); //some shit in shtrih m device => need to reverse bytes
        }


        protected override CommandMessage DefaultMessage()
        {
            return new CommandMessage(Client, ResultCode.Ok);
        }
    }
}
