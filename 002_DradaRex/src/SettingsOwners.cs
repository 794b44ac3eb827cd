/// <summary>Принтер: владелец таблицы настроек принтера</summary>
internal interface PrinterDevice : dyfmbt
{
}

/// <summary>Драйвер устройства: владелец таблицы настроек принтера</summary>
internal interface DeviceDriver : dyfmbt
{
}

/// <summary>Конструктор настроек устройства: владелец наборов настроек (PrinterSettings)</summary>
internal interface Constructor : dyfmbt
{
}
