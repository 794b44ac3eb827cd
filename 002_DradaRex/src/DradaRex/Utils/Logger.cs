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
            nmdmip.nwbhfa("{0}", message);
        }

        public static void Debug(string format, params object[] args)
        {
            nmdmip.nwbhfa(format, args);
        }

        public static void Log(string message)
        {
            Info(message);
        }

        public static void Info(string message)
        {
            nmdmip.nwbhfb("{0}", message);
        }

        public static void Info(string format, params object[] args)
        {
            nmdmip.nwbhfb(format, args);
        }

        public static void Warn(string message)
        {
            nmdmip.nwbhez("{0}", message);
        }

        public static void Warn(string format, params object[] args)
        {
            nmdmip.nwbhez(format, args);
        }

        public static void Error(string format, params object[] args)
        {
            nmdmip.nwbhey(format, args);
        }

        /// <summary>Журнал хранилища</summary>
        public static void WriteError(string message)
        {
            nmdmip.nwbhey(message, new object[0]);
        }

        public static void Error(Exception exception)
        {
            nmdmip.nwbhey(exception);
        }
    }
}
