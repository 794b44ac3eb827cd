class HCMSettings : PrinterSettings
{
    public HCMSettings(Constructor pm, byte code) : base(pm, code)
    {
        AddByte((byte)1, Localizer.GetString("STR_ENABLE", 60786), 1, 0, 255, (byte)80, Localizer.GetString("STR_ENABLECONTROL", 63016));

        AddByte((byte)2, Localizer.GetString("STR_POWERCTRL", 60512), 1, 0, 255, (byte)165, Localizer.GetString("STR_POWERCONTROL", 62485));
        AddByte((byte)3, Localizer.GetString("STR_DISTTOKNIFEINTRO", 62533), 1, 0, 255, (byte)192, Localizer.GetString("STR_DISTANCETOKNIFE", 61482));
        AddByte((byte)4, Localizer.GetString("STR_DISTTOCOMB", 62643), 1, 0, 255, (byte)240, Localizer.GetString("STR_DISTANCETOCOMB", 57378));
    }
}
