class HCMVersion : PrinterSettings
{
    public HCMVersion(Constructor pm, byte code) : base(pm, code)
    {
        AddByte((byte)1, Localizer.GetString("STR_DAY", 61948), 1, 1, 31, (byte)31);
        AddByte((byte)2, Localizer.GetString("STR_MONTH", 62711), 1, 1, 12, (byte)12);
        AddByte((byte)3, Localizer.GetString("STR_YEAR", 62114), 1, 0, 99, 0);
        AddString((byte)4, Localizer.GetString("STR_SN", 59288), 15, "");
    }

    public byte Day
    {
        get
        {
            return ByteField(1).Value;
        }
        set
        {
            ByteField(1).Value = value;
        }
    }

    public byte Month
    {
        get
        {
            return ByteField(2).Value;
        }
        set
        {
            ByteField(2).Value = value;
        }
    }

    public byte Year
    {
        get
        {
            return ByteField(3).Value;
        }
        set
        {
            ByteField(3).Value = value;
        }
    }

    public string SN
    {
        get
        {
            return StrField(4).Value;
        }
        set
        {
            StrField(4).Value = value;
        }
    }
}
