/*
 * A static facade over AppLog for device and cloud-client messages. Each level has a plain-message
 * overload and a format overload. Plain messages are wrapped as the argument of "{0}", so their
 * braces print literally. The format overloads pass the caller's format and arguments to AppLog
 * unchanged. Errors at every level go through AppLog.nwbhey.
 */
using System;

namespace DradaRex.Utils
{
    /// <summary>
    /// Журнал команд ФР и облачного клиента; пишет в журнал программы.
    /// </summary>
    internal static class Logger
    {
        public static void Debug(string message)
        {
            AppLog.WriteDebug("{0}", message);
        }

        public static void Debug(string format, params object[] args)
        {
            AppLog.WriteDebug(format, args);
        }

        public static void Log(string message)
        {
            // Log is an alias for Info and writes at the same level.
            Info(message);
        }

        public static void Info(string message)
        {
            AppLog.WriteInfo("{0}", message);
        }

        public static void Info(string format, params object[] args)
        {
            AppLog.WriteInfo(format, args);
        }

        public static void Warn(string message)
        {
            AppLog.WriteWarning("{0}", message);
        }

        public static void Warn(string format, params object[] args)
        {
            AppLog.WriteWarning(format, args);
        }

        public static void Error(string format, params object[] args)
        {
            AppLog.nwbhey(format, args);
        }

        /// <summary>Журнал хранилища</summary>
        public static void WriteError(string message)
        {
            // The message itself is passed as the format with an empty argument array. This
            // differs from Debug, Info and Warn, which wrap plain messages in "{0}".
            AppLog.nwbhey(message, new object[0]);
        }

        public static void Error(Exception exception)
        {
            AppLog.nwbhey(exception);
        }
    }
}
