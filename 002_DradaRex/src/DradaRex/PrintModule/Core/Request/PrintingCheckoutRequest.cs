using DradaRex.PrintModule.Core.Request.Encryption;

namespace DradaRex.PrintModule.Core.Request
{
    class PrintingCheckoutRequest : BaseEncryptRequest
    {

        public PrintingCheckoutRequest(BaseRequestBuilder builder, byte data) : base(builder, data)
        {
            this.AddField(1, StringTable.Get("", 62151), 40, "");
            this.AddField(2, StringTable.Get("", 61417), 40, "");
            this.AddField(3, StringTable.Get("", 61426), 40, "");

        }
    }
}
