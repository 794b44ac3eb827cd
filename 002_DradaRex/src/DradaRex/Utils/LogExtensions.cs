/*
 * Extension shortcuts that send a string to the application log at info level or send an exception
 * to AppLog.nwbhey. They also add a whitespace test on strings.
 */
using System;

namespace DradaRex.Utils
{
    internal static class LogExtensions
    {
        /// <summary>Пишет строку в журнал программы</summary>
        public static void LogToFile(this string message)
        {
            // The message is passed as the argument of "{0}", so braces inside it are not read as
            // format placeholders.
            AppLog.WriteInfo("{0}", message);
        }

        /// <summary>Пишет ошибку в журнал программы</summary>
        public static void LogErrorToFile(this Exception exception)
        {
            AppLog.nwbhey(exception);
        }

        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }
}
