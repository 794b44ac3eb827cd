/*
 * Off and Full are zero, so an unset field of either enum means off or a full cut.
 */
namespace DradaRex.PrintModule.Devices.Drivers.Printers
{
    /// <summary>Включено / выключено</summary>
    internal enum SwitchState
    {
        Off,
        On
    }

    /// <summary>Отрезка чека</summary>
    internal enum CutMode
    {
        Full,
        Partial
    }
}
