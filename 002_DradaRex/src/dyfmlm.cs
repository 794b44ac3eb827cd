using System.Collections.Generic;
using System.Linq;

/// <summary>Налоги строк чека, которые раскладываются по ставкам</summary>
internal static class dyfmlm
{
    /// <summary>Налоги со ставкой: строки без ставки не раскладываются</summary>
    public static IEnumerable<dyfmcw> RemoveNotBreakables(IEnumerable<dyfmcw> items)
    {
        return (items ?? Enumerable.Empty<dyfmcw>()).Where(item => item != null && item.Tax != null);
    }

    public static IEnumerable<dyfmcw> shnmwc(IEnumerable<dyfmcw> items)
    {
        return RemoveNotBreakables(items);
    }

    public static IEnumerable<dyfmcw> shnmwd(IEnumerable<dyfmcw> items)
    {
        return RemoveNotBreakables(items);
    }
}
