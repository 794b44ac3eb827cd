using System;
using System.Collections.Generic;

using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions
{
    /// <summary>
    /// Набор значений способа печати QR-кода
    /// </summary>
    class QrTypes : ITableValuesProvider
    {
        /// <summary>
        /// Получает набор значений с их описаниями
        /// </summary>
        /// <returns>Пары описание - значение</returns>
        public KeyValuePair<String, Object>[] GetValues()
        {
            return new KeyValuePair<String, Object>[]
            {
                new KeyValuePair<String, Object>("Встроенной командой", true),
                new KeyValuePair<String, Object>("Изображением", false)
            };
        }
    }
}
