namespace DradaRex.PrintModule.Core.Tables
{
    internal class FieldTable22A : DeviceTable
    {
        public FieldTable22A(DeviceConnection device, byte tableNumber) : base(device, tableNumber)
        {
            AddField(1, ResourceStrings.Get("", 60560), 1);
            AddField(2, ResourceStrings.Get("", 58569), 1);
            AddField(3, ResourceStrings.Get("", 62952), 1);
            AddField(4, ResourceStrings.Get("", 63704), 1);
            AddField(5, ResourceStrings.Get("", 58345), 1);
            AddField(6, ResourceStrings.Get("", 63663), 1);
            AddField(7, ResourceStrings.Get("", 62238), 1);
            AddField(8, ResourceStrings.Get("", 62519), 1);
            AddField(9, ResourceStrings.Get("", 57807), 1);
            AddField(10, ResourceStrings.Get("", 60110), 1);
            AddField(11, ResourceStrings.Get("", 58099), 1);
            AddField(12, ResourceStrings.Get("", 61302), 1);
            AddField(13, ResourceStrings.Get("", 62962), 1);
            AddField(14, ResourceStrings.Get("", 62520), 1);
            AddField(15, ResourceStrings.Get("", 57536), 1);
            AddField(16, ResourceStrings.Get("", 59440), 1);
            AddField(17, ResourceStrings.Get("", 60753), 1);
            AddField(18, ResourceStrings.Get("", 63378), 2);
            AddField(19, ResourceStrings.Get("", 60295), 1);
            AddField(20, ResourceStrings.Get("", 61275), 1);
            AddField(21, ResourceStrings.Get("", 62106), 1);
            AddField(22, ResourceStrings.Get("", 58229), 1);
        }
    }

    internal class FieldTable22B : DeviceTable
    {
        public FieldTable22B(DeviceConnection device, byte tableNumber) : base(device, tableNumber)
        {
            AddField(1, ResourceStrings.Get("", 60560), 1);
            AddField(2, ResourceStrings.Get("", 58569), 1);
            AddField(3, ResourceStrings.Get("", 62952), 1);
            AddField(4, ResourceStrings.Get("", 63704), 1);
            AddField(5, ResourceStrings.Get("", 58345), 1);
            AddField(6, ResourceStrings.Get("", 63663), 1);
            AddField(7, ResourceStrings.Get("", 62238), 1);
            AddField(8, ResourceStrings.Get("", 62519), 1);
            AddField(9, ResourceStrings.Get("", 57807), 1);
            AddField(10, ResourceStrings.Get("", 60110), 1);
            AddField(11, ResourceStrings.Get("", 58099), 1);
            AddField(12, ResourceStrings.Get("", 61302), 1);
            AddField(13, ResourceStrings.Get("", 62962), 1);
            AddField(14, ResourceStrings.Get("", 62520), 1);
            AddField(15, ResourceStrings.Get("", 57536), 1);
            AddField(16, ResourceStrings.Get("", 59440), 1);
            AddField(17, ResourceStrings.Get("", 60753), 1);
            AddField(18, ResourceStrings.Get("", 63378), 2);
            AddField(19, ResourceStrings.Get("", 60295), 1);
            AddField(20, ResourceStrings.Get("", 61275), 1);
            AddField(21, ResourceStrings.Get("", 62106), 1);
            AddField(22, ResourceStrings.Get("", 58229), 1);
        }
    }

    internal class FieldTable24 : DeviceTable
    {
        public FieldTable24(DeviceConnection device, byte tableNumber) : base(device, tableNumber)
        {
            AddField(1, ResourceStrings.Get("", 60560), 1);
            AddField(2, ResourceStrings.Get("", 58569), 1);
            AddField(3, ResourceStrings.Get("", 62952), 1);
            AddField(4, ResourceStrings.Get("", 63704), 1);
            AddField(5, ResourceStrings.Get("", 58345), 1);
            AddField(6, ResourceStrings.Get("", 63663), 1);
            AddField(7, ResourceStrings.Get("", 62238), 1);
            AddField(8, ResourceStrings.Get("", 62519), 1);
            AddField(9, ResourceStrings.Get("", 57807), 1);
            AddField(10, ResourceStrings.Get("", 60110), 1);
            AddField(11, ResourceStrings.Get("", 58099), 1);
            AddField(12, ResourceStrings.Get("", 61302), 1);
            AddField(13, ResourceStrings.Get("", 62962), 1);
            AddField(14, ResourceStrings.Get("", 62520), 1);
            AddField(15, ResourceStrings.Get("", 57536), 1);
            AddField(16, ResourceStrings.Get("", 59440), 1);
            AddField(17, ResourceStrings.Get("", 60753), 1);
            AddField(18, ResourceStrings.Get("", 63378), 2);
            AddField(19, ResourceStrings.Get("", 60295), 1);
            AddField(20, ResourceStrings.Get("", 61275), 1);
            AddField(21, ResourceStrings.Get("", 62106), 1);
            AddField(22, ResourceStrings.Get("", 58229), 1);
            AddField(23, ResourceStrings.Get("", 57744), 1);
            AddField(24, ResourceStrings.Get("", 62839), 5);
        }
    }
}
