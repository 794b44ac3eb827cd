class HCMTest : PrinterSettings
{
    public HCMTest(Constructor pm, byte code) : base(pm, code)
    {
        if (code == 1)
        {
            AddInt((byte)1, Localizer.GetString("STR_AXIS", 57476), 2, 0, 9999, 12 * 100);
            AddString((byte)2, Localizer.GetString("STR_TESTNAME", 60026), (byte)40, Localizer.GetString("STR_TESTTILTING", 60399));
        }
        else
        {
            AddInt((byte)1, Localizer.GetString("STR_AXIS", 57476), 2, 0, 9999, 0);
            AddString((byte)2, Localizer.GetString("STR_TESTNAME", 60026), (byte)40, "");
        }
    }

    public decimal Axis
    {
        get
        {
            return (decimal)IntField(1).Value / 100;
        }
        set
        {
            IntField(1).Value = (uint)(value * 100);
        }
    }

    public string Name
    {
        get
        {
            return StrField(2).Value;
        }
        set
        {
            StrField(2).Value = value;
        }
    }
}
