/// <summary>Короткое состояние ФР (0x10)</summary>
internal class ShtrihShortState
{
    /// <summary>
    /// Each set of a merged property goes through PackageValue.Merge, so a later assignment keeps
    /// the earlier date, text and flags when the new value does not carry them.
    /// </summary>
    private PackageValue flags, submode;

    /// <summary>Режим, флаги ФР, подрежим</summary>
    public PackageValue ModeAndFlags
    {
        get { return flags; }
        // Assigning null leaves the stored value unchanged, because Merge returns the non-null
        // side. For example, a value holding only Flags, followed by one holding only bytes, gives
        // the new bytes together with the earlier Flags.
        set { flags = PackageValue.Merge(flags, value); }
    }

    /// <summary>Подрежим и его описание</summary>
    public PackageValue SubmodeAndText
    {
        get { return submode; }
        set { submode = PackageValue.Merge(submode, value); }
    }

    /// <summary>
    /// These are plain auto-properties, so a second assignment replaces the value outright instead
    /// of merging it.
    /// </summary>
    public PackageValue OperationCountHighByte { get; set; }
    public PackageValue BatteryVoltage { get; set; }
    public PackageValue PowerSupplyVoltage { get; set; }
    public PackageValue FpErrorCode { get; set; }
    public PackageValue EklzErrorCode { get; set; }
}

/// <summary>Состояние ФР (0x11)</summary>
internal class ShtrihFullState
{
    private PackageValue b, c, d, e, f;

    /// <summary>
    /// Each property merges into its own field, in the same way as ModeAndFlags.
    /// </summary>
    public PackageValue gksqub { get { return b; } set { b = PackageValue.Merge(b, value); } }
    public PackageValue gksquc { get { return c; } set { c = PackageValue.Merge(c, value); } }
    public PackageValue gksqud { get { return d; } set { d = PackageValue.Merge(d, value); } }
    public PackageValue gksque { get { return e; } set { e = PackageValue.Merge(e, value); } }
    public PackageValue gksquf { get { return f; } set { f = PackageValue.Merge(f, value); } }
}

/// <summary>Параметры шрифта ФР (0x26): ширина области печати, ширина и высота символа, число шрифтов</summary>
internal class ShtrihFontParameters
{
    private PackageValue width;

    /// <summary>
    /// If the earlier value had more bytes than the new one, Merge stores the earlier number in
    /// Wide, and the ushort conversion then reads Wide. For example, a two-byte 0x0200 (512)
    /// followed by a one-byte 12 gives 512 as ushort and 12 as byte.
    /// </summary>
    public PackageValue LineAndCharacterWidth { get { return width; } set { width = PackageValue.Merge(width, value); } }
    public PackageValue FontCharacterHeight { get; set; }
    public PackageValue NumberOfFonts { get; set; }
}

/// <summary>Тип устройства ФР (0xFC)</summary>
internal class ShtrihDeviceType
{
    private PackageValue h, i;

    public PackageValue DeviceTypeAndProtocolVersion { get { return h; } set { h = PackageValue.Merge(h, value); } }
    public PackageValue DeviceSubtypeAndProtocolSubversion { get { return i; } set { i = PackageValue.Merge(i, value); } }
    public PackageValue DeviceModelCode { get; set; }
    public PackageValue DeviceLanguageCode { get; set; }
    public PackageValue prhiel { get; set; }
}

/// <summary>Описания режимов ФР</summary>
internal static class ShtrihModeNames
{
    /// <summary>Режим (младшие 4 бита) как текст</summary>
    public static string GetModeText(byte mode)
    {
        // Masks off the upper four bits; e.g. 0x3A gives "10".
        return (mode & 0x0F).ToString();
    }

    /// <summary>Подрежим как текст (ShtrihPrinterStateHelper; неизвестный — числом)</summary>
    public static string GetSubmodeText(byte submode)
    {
        // Falls back to the decimal number when ToShortString returns null.
        return DradaRex.PrintModule.Devices.ShtrihPrinterStateHelper.ToShortString(submode) ?? submode.ToString();
    }
}

/// <summary>Названия типа, подтипа, модели и языка устройства (0xFC): числом, названия не поставлены</summary>
internal static class ShtrihDeviceTypeNames
{
    /// <summary>
    /// These return the plain decimal text of the byte; e.g. 5 gives "5".
    /// </summary>
    public static string GetDeviceTypeText(byte type) { return type.ToString(); }

    public static string GetDeviceSubtypeText(byte subtype) { return subtype.ToString(); }
}

internal static class ShtrihModelNames
{
    public static string GetModelText(byte model) { return model.ToString(); }
}

internal static class ShtrihLanguageNames
{
    public static string GetLanguageText(byte language) { return language.ToString(); }
}
