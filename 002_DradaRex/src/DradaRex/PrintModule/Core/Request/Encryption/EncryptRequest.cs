namespace DradaRex.PrintModule.Core.Request.Encryption
{
    class EncryptRequest : BaseEncryptRequest
    {
        public EncryptRequest(BaseRequestBuilder builder, byte data) : base(builder, data)
        {
            this.AddField(1, StringTable.Get("", 59962), 1, 0, 1, 0);
            this.AddField(2, StringTable.Get("", 60795), 1, 0, 1, 0);
            this.AddField(3, StringTable.Get("", 62093), 1, 0, 2, 0);
            this.AddField(4, StringTable.Get("", 63354), 1, 4, 7, 5);
            this.AddField(5, StringTable.Get("", 61057), 1, 0, 3, 0);
            this.AddField(6, StringTable.Get("", 63194), 1, 140, 255, 160);
            this.AddField(7, StringTable.Get("", 59182), 1, 0, 3, 0);
            this.AddField(8, StringTable.Get("", 61180), 1, 0, 60, 0);
            this.AddField(9, StringTable.Get("", 59682), 1, 0, 2, 0);
            this.AddField(10, StringTable.Get("", 61006), 1, 0, 1, 0);
            this.AddField(11, StringTable.Get("", 61364), 1, 0, 7, 0);
            this.AddField(12, StringTable.Get("", 63665), 2, 0, 32767, 0u);
            this.AddField(13, StringTable.Get("", 62650), 64, StringTable.Get("", 58283));
            this.AddField(14, StringTable.Get("", 63630), 1, 0, 2, 0);
            this.AddField(15, StringTable.Get("", 60021), 1, 0, 1, 0);
            this.AddField(16, StringTable.Get("", 62082), 1, 0, 3, 0);
            this.AddField(17, StringTable.Get("", 59679), 1, 2, 2, 2);
            this.AddField(18, StringTable.Get("", 61860), 1, 0, 6, 0);
            this.AddField(19, StringTable.Get("", 62024), 32, StringTable.Get("", 63726));
            this.AddField(20, StringTable.Get("", 60853), 32, StringTable.Get("", 58212));
            this.AddField(21, StringTable.Get("", 60472), 1, 0, 255, 0);
            this.AddField(22, StringTable.Get("", 59840), 1, 0, 10, 0);
            this.AddField(23, StringTable.Get("", 63216), 1, 0, 2, 0);
            this.AddField(24, StringTable.Get("", 63404), 1, 0, 1, 0);
            this.AddField(25, StringTable.Get("", 57510), 1, 0, 1, 0);
            this.AddField(26, StringTable.Get("", 59799), 1, 0, 2, 0);
            this.AddField(27, StringTable.Get("", 63384), 1, 0, 1, 0);
            this.AddField(28, StringTable.Get("", 61870), 2, 0, 65535, 0u);
            this.AddField(29, StringTable.Get("", 63501), 1, 0, 1, 0);
            this.AddField(30, StringTable.Get("", 60334), 1, 0, 1, 0);
            this.AddField(31, StringTable.Get("", 58854), 1, 0, 1, 0);
            this.AddField(32, StringTable.Get("", 61992), 1, 0, 1, 0);
            this.AddField(33, StringTable.Get("", 62198), 1, 0, 1, 0);
            this.AddField(34, StringTable.Get("", 60481), 1, 0, 1, 0);
            this.AddField(35, StringTable.Get("", 60157), 1, 0, 1, 0);
            this.AddField(36, StringTable.Get("", 57466), 1, 0, 1, 0);
            this.AddField(37, StringTable.Get("", 60897), 1, 1, 10, 0);
            this.AddField(38, StringTable.Get("", 60518), 1, 0, 1, 0);
            this.AddField(39, StringTable.Get("", 61459), 1, 0, 1, 0);
            this.AddField(40, StringTable.Get("", 57637), 1, 0, 1, 0);
            this.AddField(41, StringTable.Get("", 58415), 1, 0, 1, 0);
            this.AddField(42, StringTable.Get("", 59776), 1, 0, 1, 0);
            this.AddField(43, StringTable.Get("", 59751), 1, 0, 1, 0);
        }

        public byte TypD7 { get => this.GetField(7).Value; }
    }
}
