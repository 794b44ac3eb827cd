/*
 * Lists printer code pages. The members take implicit values zero to eight in declaration order.
 */
namespace DradaRex.PrintModule.Devices.Shared.CommandSet
{
    /// <summary>Кодовая страница принтера</summary>
    internal enum PrinterCodePage
    {
        Pc437,
        Pc850,
        Pc860,
        Pc863,
        Pc865,
        Pc866,
        Wpc1258,
        Pc858,
        Utf8
    }
}
