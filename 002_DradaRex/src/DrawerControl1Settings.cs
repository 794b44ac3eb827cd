class DrawerControl1Settings : SimpleByteSettings
{
    public DrawerControl1Settings(Constructor pm, byte code) : base(pm, code)
    {
        AddByte(1, Localizer.GetString("STR_TIMING", 60560), 1);
        AddByte(2, Localizer.GetString("STR_TIMEOFF", 58569), 1);

        AddByte(3, Localizer.GetString("STR_LATCHTIME", 62952), 1);
        AddByte(4, Localizer.GetString("STR_COMMAND", 63704), 1);
        AddByte(5, Localizer.GetString("STR_ONTIMING", 58345), 1);
        AddByte(6, Localizer.GetString("STR_CMD", 63663), 1);
        AddByte(7, Localizer.GetString("STR_OUTPIN", 62238), 1);
        AddByte(8, Localizer.GetString("STR_RUNSTATUSOP", 62519), 1);
        AddByte(9, Localizer.GetString("STR_INMODE", 57807), 1);

        AddByte(10, Localizer.GetString("STR_DRIVETIME1", 60110), 1);
        AddByte(11, Localizer.GetString("STR_DRIVETIME2", 58099), 1);
        AddByte(12, Localizer.GetString("STR_STARTDRIVE", 61302), 1);
        AddByte(13, Localizer.GetString("STR_DRIVEINVALID", 62962), 1);
        AddByte(14, Localizer.GetString("STR_DRIVETIME", 62520), 1);

        AddByte(15, Localizer.GetString("STR_RUNSTATUS", 57536), 1);
        AddByte(16, Localizer.GetString("STR_CONFIG", 59440), 1);

        AddByte(17, Localizer.GetString("STR_DEVSNTYPENUM", 60753), 1);
        AddByte(18, Localizer.GetString("STR_DEVSN", 63378), 2);
        AddByte(19, Localizer.GetString("STR_MAXVOLTAGE", 60295), 1);
        AddByte(20, Localizer.GetString("STR_MAXCHARGETIME", 61275), 1);
        AddByte(21, Localizer.GetString("STR_MINVOLTAGE", 62106), 1);
        AddByte(22, Localizer.GetString("STR_OVERMINCHARGETIME", 58229), 1);
    }
}
