using System;

namespace DradaRex.Utils
{
    /// <summary>
    /// Отладочный журнал ядра; пишет в журнал программы.
    /// </summary>
    internal static class DebugLog
    {
        public static void Log(string message)
        {
            AppLog.WriteDebug("{0}", message);
        }

        public static void Error(string message, Exception exception)
        {
            AppLog.nwbhey(message, exception);
        }
    }
}
