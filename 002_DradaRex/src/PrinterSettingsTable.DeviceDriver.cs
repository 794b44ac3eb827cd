internal partial class PrinterSettingsTable
{
    /// <summary>
    /// The base constructor runs with the driver and table number before any field is added. Fields
    /// 1 to 45 are then registered in ascending order, each with an empty name and 1 as its third
    /// argument.
    /// </summary>
    public PrinterSettingsTable(DeviceDriver driver, byte tableNumber) : base(driver, tableNumber)
    {
        // In every numbered call below, the last of the three numbers after the 1 lies between the
        // first two. For example, field 10 passes 0, 255, 10. Calls with a trailing empty string
        // use a different overload from those without one.
        AddField(1, "", 1, 1, 99, 1, "");
        AddField(2, "", 1, 0, 1, 0, "");
        AddField(3, "", 1, 0, 3, 0, "");
        AddField(4, "", 1, 0, 1, 0);
        AddField(5, "", 1, 0, 3, 1);
        AddField(6, "", 1, 0, 1, 1, "");
        AddField(7, "", 1, 0, 2, 0, "");
        AddField(8, "", 1, 0, 1, 0, "");
        AddField(9, "", 1, 0, 1, 0, "");
        AddField(10, "", 1, 0, 255, 10, "");
        AddField(11, "", 1, 0, 255, 1, "");
        AddField(12, "", 1, 0, 255, 1, "");
        AddField(13, "", 1, 0, 1, 0);
        AddField(14, "", 1, 0, 3, 0, "");
        // Field 15 is the only one whose three numbers are all zero.
        AddField(15, "", 1, 0, 0, 0);
        AddField(16, "", 1, 1, 4, 1);
        AddField(17, "", 1, 0, 1, 0, "");
        AddField(18, "", 1, 1, 1, 1, "");
        AddField(19, "", 1, 1, 1, 1, "");
        AddField(20, "", 1, 1, 1, 1, "");
        AddField(21, "", 1, 0, 1, 0, "");
        AddField(22, "", 1, 0, 1, 0, "");
        AddField(23, "", 1, 0, 1, 0, "");
        AddField(24, "", 1, 0, 1, 1);
        AddField(25, "", 1, 0, 1, 0);
        AddField(26, "", 1, 0, 1, 0);
        AddField(27, "", 1, 0, 99, 0, "");
        AddField(28, "", 1, 0, 1, 0);
        AddField(29, "", 1, 0, 10, 4);
        AddField(30, "", 1, 0, 2, 0);
        AddField(31, "", 1, 0, 1, 0);
        AddField(32, "", 1, 0, 1, 1);
        AddField(33, "", 1, 0, 1, 0);
        AddField(34, "", 1, 0, 3, 0);
        AddField(35, "", 1, 0, 2, 1);
        AddField(36, "", 1, 0, 1, 0);
        AddField(37, "", 1, 1, 1, 1);
        AddField(38, "", 1, 0, 1, 0);
        AddField(39, "", 1, 0, 1, 1, "");
        AddField(40, "", 1, 0, 2, 2);
        AddField(41, "", 1, 0, 1, 1);
        AddField(42, "", 1, 0, 2, 0);
        AddField(43, "", 1, 0, 1, 0);
        AddField(44, "", 1, 0, 2, 0);
        AddField(45, "", 1, 0, 1, 0);
        // This last call passes no field number, only an empty name, 1 and an empty string, so it
        // goes to another AddField overload.
        AddField("", 1, "");
    }
}
