using System.Collections.Generic;
using System.Linq;

/// <summary>Налоги строк чека, которые раскладываются по ставкам</summary>
internal static class BreakableTaxFilter
{
    /// <summary>Налоги со ставкой: строки без ставки не раскладываются</summary>
    public static IEnumerable<ReceiptLineTax> RemoveNotBreakables(IEnumerable<ReceiptLineTax> items)
    {
        return (items ?? Enumerable.Empty<ReceiptLineTax>()).Where(item => item != null && item.Tax != null);
    }

    public static IEnumerable<ReceiptLineTax> SelectBreakableStepTaxes(IEnumerable<ReceiptLineTax> items)
    {
        return RemoveNotBreakables(items);
    }

    public static IEnumerable<ReceiptLineTax> SelectBreakableCommandTaxes(IEnumerable<ReceiptLineTax> items)
    {
        return RemoveNotBreakables(items);
    }
}
