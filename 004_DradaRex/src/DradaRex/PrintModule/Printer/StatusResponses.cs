using System;
using System.Collections.Generic;
using System.Linq;

namespace DradaRex.PrintModule.Printer
{
    /// <summary>Состояние модуля по команде состояния: поля ответа по порядку, флаги — "1" или "0"</summary>
    internal class GetStatusResponse
    {
        public String MachineCode { get; set; }
        public String IsPaperOk { get; set; }
        public String IsPaperNearlyOut { get; set; }
        public String IsPaperOut { get; set; }
        public String IsTPHeadUp { get; set; }
        public String ElapsedTimeFromPowerOn { get; set; }
        public String AmbientTemperature { get; set; }
    }

    /// <summary>Состояние модуля с программной проверкой ошибок и номерами устройства</summary>
    internal class GetDetailStatusResponse : GetStatusResponse
    {
        public String NetId { get; set; }
        public String UnitId { get; set; }
        public String HardwareId { get; set; }
    }

    internal static class NullSafeExtensions
    {
        /// <summary>Последовательность есть и не пуста</summary>
        public static Boolean AnyNullSafe<T>(this IEnumerable<T> source)
        {
            return source != null && source.Any();
        }
    }
}
