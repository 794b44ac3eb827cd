/*
 * Two static facades over AppLog: one for the offline-queue sender and one for fiscalization
 * messages. Both write plain messages through "{0}", so any braces are printed literally. Both can
 * open a named scope through AppLog.Current.BeginScope. The returned IDisposable should be
 * disposed, typically by a using block, to end the scope.
 */
using System;

namespace DradaRex.Utils.Logging
{
    /// <summary>Журнал отправки автономной очереди; пишет в журнал программы</summary>
    internal static class Logger
    {
        public static void WriteLog(string message)
        {
            AppLog.WriteInfo("{0}", message);
        }

        public static void WriteErrorLog(string format, params object[] args)
        {
            // The format and arguments go to nwbhey unchanged, unlike WriteLog, which wraps its
            // message.
            AppLog.nwbhey(format, args);
        }

        /// <summary>Записи внутри области помечены ею (номер кассы)</summary>
        public static IDisposable BeginScope(string name)
        {
            return AppLog.Current.BeginScope(name);
        }
    }

    /// <summary>Журнал фискализации (токен, уведомления облака); пишет в журнал программы</summary>
    internal static class NLogLoggingService
    {
        public static void Debug(string message)
        {
            AppLog.WriteDebug("{0}", message);
        }

        public static void Info(string message)
        {
            AppLog.WriteInfo("{0}", message);
        }

        public static void Error(string message)
        {
            AppLog.nwbhey("{0}", message);
        }

        public static void Fatal(string message)
        {
            // Fatal is reached through AppLog.Current, and the message is wrapped in "{0}" like
            // the other levels.
            AppLog.Current.Fatal("{0}", message);
        }

        public static IDisposable BeginScope(string name)
        {
            return AppLog.Current.BeginScope(name);
        }
    }
}
