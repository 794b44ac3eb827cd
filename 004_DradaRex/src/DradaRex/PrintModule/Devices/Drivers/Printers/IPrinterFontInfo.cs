/*
 * Read-only font size values a printer driver exposes: two overall sizes and two per-character
 * sizes.
 */
namespace DradaRex.PrintModule.Devices.Drivers.Printers
{
    /// <summary>Размеры шрифта принтера</summary>
    public interface IPrinterFontInfo
    {
        ushort HorizontalSize { get; }

        byte VerticalSize { get; }

        byte CharWidth { get; }

        byte CharLength { get; }
    }
}
