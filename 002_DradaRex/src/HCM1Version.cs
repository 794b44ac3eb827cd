using System;
using Newtonsoft.Json;

class HCM1Version : PrinterSettings
{
    [JsonIgnore]
    public DateTime CompilationDate = DateTime.Now;

    public HCM1Version(Constructor pm, byte code) : base(pm, code)
    {
        AddString((byte)1, Localizer.GetString("STR_ENABLE", 62716), (byte)40, string.Empty);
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
