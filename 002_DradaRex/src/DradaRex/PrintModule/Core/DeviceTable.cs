namespace DradaRex.PrintModule.Core
{
    /// <summary>Подключение к устройству: владелец его таблиц</summary>
    internal interface DeviceConnection : ITableRowOwner
    {
    }

    /// <summary>Таблица подключённого устройства</summary>
    internal abstract class DeviceTable : FrTableRow
    {
        protected DeviceTable(DeviceConnection device, byte number)
            : base(device, number)
        {
        }
    }
}
