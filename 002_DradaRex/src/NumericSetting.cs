abstract class NumericSetting : PrinterSettings
{
    protected NumericSetting(Constructor pm, byte code) : base(pm, code)
    {
        AddInt((byte)1, Localizer.GetString("STR_INTEGRAL", 61134), 4, 0, 99999999, (uint)code);
        AddString((byte)2, Localizer.GetString("STR_NAMEABBRI", 59511), 21, "");
    }

    public uint Integral
    {
        get
        {
            return IntField(1).Value;
        }
        set
        {
            IntField(1).Value = value;
        }
    }

    public string NameAbbr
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

    public byte Code
    {
        get
        {
            return (byte)Address;
        }
        set
        {
            Address = value;
        }
    }
}
