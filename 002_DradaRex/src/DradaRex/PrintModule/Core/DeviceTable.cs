namespace DradaRex.PrintModule.Core
{
    /// <summary>Подключение к устройству: владелец его таблиц</summary>
    internal interface DeviceConnection : dyfmbt
    {
    }

    /// <summary>Таблица подключённого устройства</summary>
    internal abstract class DeviceTable : dyfmew
    {
        protected DeviceTable(DeviceConnection device, byte number)
            : base(device, number)
        {
        }
    }
}
