using DradaRex.PrintModule.Core.Request.Encryption;

namespace DradaRex.PrintModule.Core.Request
{
    class WriteRequest : BaseEncryptRequest
    {
        public WriteRequest(BaseRequestBuilder builder, byte data) : base(builder, data)
        {
            this.AddField(1, data <= 3 ? StringTable.Get("", 63471) : StringTable.Get("", 63347), 40, string.Empty);
        }
        public string Head { get => this.GetStringField(1).StringValue; set => this.GetStringField(1).StringValue = value; }
    }
}
