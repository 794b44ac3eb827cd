using DradaRex.PrintModule.Core.Request.Encryption;

namespace DradaRex.PrintModule.Core.Request
{
    class UpdatePaperCutterRequest : BaseSettingsRequest
    {
        public UpdatePaperCutterRequest(BaseRequestBuilder builder, byte data) : base(builder, data)
        {
            this.AddField(5, StringTable.Get("", 58855), 1, 0, 255, 0);
            this.AddField(6, StringTable.Get("", 62020), 1, 0, 1, 0);
            this.AddField(7, StringTable.Get("", 59865), 1, 1, 1, 1);
            this.AddField(8, StringTable.Get("", 62675), 1, 0, 0, 0);
            this.AddField(9, StringTable.Get("", 59990), 1, 0, 1, 0);
            this.AddField(10, StringTable.Get("", 59684), 1, 2, 30, 30);
            this.AddField(11, StringTable.Get("", 59879), 1, 50, 250, 130);
            this.AddField(12, StringTable.Get("", 63618), 1, 0, 1, 0);
        }
    }
}
