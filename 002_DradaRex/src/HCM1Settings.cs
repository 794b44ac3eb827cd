using System;

class HCM1Settings : PrinterSettings
{
    public HCM1Settings(Constructor pm, byte code) : base(pm, code)
    {
        switch(code)
        {
        case 1:
            AddString((byte)1, Localizer.GetString("STR_ENABLE", 59864), (byte)40, Localizer.GetString("STR_YES", 58492));
            break;
        case 2:
            AddString((byte)1, Localizer.GetString("STR_ENABLE", 60523), (byte)40, Localizer.GetString("STR_YES", 62953));
            break;
        case 3:
            AddString((byte)1, Localizer.GetString("STR_ENABLE", 58612), (byte)40, Localizer.GetString("STR_YES", 63587));
            break;
        case 4:
            AddString((byte)1, Localizer.GetString("STR_ENABLE", 61172), (byte)40, Localizer.GetString("STR_YES", 60409));
            break;
        default:
            throw new ArgumentOutOfRangeException("code");
        }
    }

    public string Enabled
    {
        get
        {
            return StrField(1).Value;
        }
        set
        {
            StrField(1).Value = value;
        }
    }

}
