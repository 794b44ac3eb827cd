using DradaRex.PrintModule.Core.Request.Encryption;

namespace DradaRex.PrintModule.Core.Request
{
    class UpdateBrayRequest : BaseEncryptRequest
    {
        public UpdateBrayRequest(BaseRequestBuilder builder, byte data) : base(builder, data)
        {
            this.AddField(1, StringTable.Get("", 59319), 1, 0, 2, 0);
            this.AddField(2, StringTable.Get("", 60985), 1, 0, 255, 0);
            this.AddField(3, StringTable.Get("", 59414), 1, 0, 255, 0);
            this.AddField(4, StringTable.Get("", 63056), 1, 0, 255, 0);
            this.AddField(5, StringTable.Get("", 63094), 1, 0, 255, 0);
            this.AddField(6, StringTable.Get("", 60020), 2, 1, 65535, 1u);
        }
    }
}
