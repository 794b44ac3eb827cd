namespace DradaRex.PrintModule.Devices.Drivers.PosPrinters.Primitives
{
    /// <summary>Состояние принтера в полном состоянии устройства (<see cref="FullDeviceStatus"/>); его поля никто не читает</summary>
    class PrinterState
    {
    }

    /// <summary>Состояние датчиков в полном состоянии устройства (<see cref="FullDeviceStatus"/>); его поля никто не читает</summary>
    class SensorStatus
    {
    }
}
