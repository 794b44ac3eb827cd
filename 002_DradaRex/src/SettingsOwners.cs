/// <summary>Принтер: владелец таблицы настроек принтера</summary>
internal interface PrinterDevice : ITableRowOwner
{
}

/// <summary>Драйвер устройства: владелец таблицы настроек принтера</summary>
internal interface DeviceDriver : ITableRowOwner
{
}

/// <summary>Конструктор настроек устройства: владелец наборов настроек (PrinterSettings)</summary>
internal interface Constructor : ITableRowOwner
{
}
