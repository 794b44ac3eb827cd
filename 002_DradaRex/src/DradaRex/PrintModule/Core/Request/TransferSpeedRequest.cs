using DradaRex.PrintModule.Core.Request.Encryption;

namespace DradaRex.PrintModule.Core.Request
{
    class TransferSpeedRequest : BaseEncryptRequest
    {
        public TransferSpeedRequest(BaseRequestBuilder builder, byte data) : base(builder, data)
        {
            this.AddField(1, StringTable.Get("", 58005), 2, 100, 400, 100u);
            this.AddField(2, StringTable.Get("", 60112), 1, 10, 128, 10);
            this.AddField(3, StringTable.Get("", 58989), 2, 100, 2000, 100u);
            this.AddField(4, StringTable.Get("", 63373), 1, 16, 64, 16);
        }
    }
}
