namespace DradaRex.PrintModule.Core.Models
{
    /// <summary>Подключённое устройство: владелец параметров его действий</summary>
    internal interface Device : ITableRowOwner
    {
    }

    /// <summary>
    /// Действие устройства с параметрами — полями (номер, название, размер, диапазон, значение по умолчанию).
    /// </summary>
    internal abstract class DeviceAction : FrTableRow
    {
        protected DeviceAction(Device connectedDevice, byte actionNumber)
            : base(connectedDevice, actionNumber)
        {
        }

        /// <summary>Параметр; описание — подсказка для пользователя, программа его не показывает</summary>
        protected void AddParameter(int number, string name, int size, int min, int max, int defaultValue, string description = null)
        {
            AddField(number, name, size, min, max, defaultValue);
        }
    }
}
