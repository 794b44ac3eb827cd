using System;

namespace DradaRex.PrintModule.Devices
{
    /// <summary>
    /// Журнал драйверов устройств под тем именем, которым его зовут файлы этого пространства имён;
    /// пишет в журнал программы (<see cref="DradaRex.Utils.Logger"/>).
    /// </summary>
    internal static class Logger
    {
        public static void Debug(string message)
        {
            DradaRex.Utils.Logger.Debug(message);
        }

        public static void Debug(string format, params object[] args)
        {
            DradaRex.Utils.Logger.Debug(format, args);
        }

        public static void Error(string format, params object[] args)
        {
            DradaRex.Utils.Logger.Error(format, args);
        }

        public static void Error(Exception exception)
        {
            DradaRex.Utils.Logger.Error(exception);
        }

        public static void LogTrace(string format, params object[] args)
        {
            DradaRex.Utils.Logger.Debug(format, args);
        }

        public static void LogWarning(string message)
        {
            DradaRex.Utils.Logger.Warn(message);
        }

        public static void LogError(string message)
        {
            DradaRex.Utils.Logger.Error("{0}", message);
        }
    }
}
