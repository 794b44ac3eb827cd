namespace DradaRex.PrintModule.Core.Request.Encryption
{
    class DesignControlRequest : BaseEncryptRequest
    {
        public DesignControlRequest(BaseRequestBuilder builder, byte data) : base(builder, data)
        {
            this.AddField(1, StringTable.Get("", 61694), 1, 1, 3, 1);
            this.AddField(2, StringTable.Get("", 58665), 1, 0, 39, 0);
            this.AddField(3, StringTable.Get("", 60406), 1, 0, 39, 36);
            this.AddField(4, StringTable.Get("", 59959), 1, 0, 1, 0);
            this.AddField(5, StringTable.Get("", 60317), 30, "");

        }

        public byte WatermarkType { get => this.GetField(1).Value; set => this.GetField(1).Value = value; }
        public byte DisplayObjectSelection { get => this.GetField(2).Value; set => this.GetField(2).Value = value; }
        public byte DisplayPrintObject { get => this.GetField(3).Value; set => this.GetField(3).Value = value; }
        public byte DisplayLeftOffset { get => this.GetField(4).Value; set => this.GetField(4).Value = value; }
        public string Text { get => this.GetStringField(5).StringValue; set => this.GetStringField(5).StringValue = value; }
    }
}
