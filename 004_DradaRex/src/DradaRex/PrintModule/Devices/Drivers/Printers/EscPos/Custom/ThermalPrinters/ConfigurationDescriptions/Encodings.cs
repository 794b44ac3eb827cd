using System;
using System.Collections.Generic;
using System.Linq;

using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.ConfigurationDescriptions
{
    /// <summary>
    /// Набор значений кодировок принтера
    /// </summary>
    class Encodings : ITableValuesProvider
    {
        /// <summary>
        /// Получает набор значений с их описаниями
        /// </summary>
        /// <returns>Пары описание - значение</returns>
        public KeyValuePair<String, Object>[] GetValues()
        {
            return (from enc in (IEnumerable<EncodingHelper.CodePageInfo>)EncodingHelper.Instance.GetBaseCodePages()
                    select new KeyValuePair<String, Object>(
                        String.Format("{0} ({1})", enc.DisplayName, enc.WebName),
                        enc.WebName)).ToArray();
        }
    }
}
