namespace DradaRex.Constants
{
    /// <summary>
    /// Команды устройства: заголовок (адрес, резерв, группа, код, длина данных, флаги).
    /// </summary>
    internal static class Device
    {
        /// <summary>X-отчёт: группа 1, команда 16, 4 байта данных</summary>
        public static readonly byte[] XReportCommand = { 0x00, 0x00, 0x01, 0x10, 0x04, 0x00 };
    }
}
