/*
 * Forwards device-driver logging to DradaRex.Utils.Logger under the names the drivers call, with
 * trace and warning variants mapped to Debug and Warn. It also adds a fluent check that logs a
 * message and throws when a device-response condition is false.
 */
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

        public static void Warn(string message)
        {
            DradaRex.Utils.Logger.Warn(message);
        }

        /// <summary>Проверка ответа устройства: <c>Logger.AegisAssert(условие).WhenFalseThenThrow(сообщение)</c>; сообщение пишется в журнал</summary>
        public static Assertion AegisAssert(bool condition)
        {
            // Each call allocates a new Assertion, and nothing is logged or thrown until
            // WhenFalseThenThrow runs.
            return new Assertion(condition);
        }

        internal sealed class Assertion
        {
            private readonly bool holds;

            public Assertion(bool holds)
            {
                this.holds = holds;
            }

            public void WhenFalseThenThrow(string message)
            {
                // A true condition returns without writing anything.
                if (holds)
                    return;
                // The message is passed as an argument to "{0}", so braces inside it are not read
                // as format placeholders.
                DradaRex.Utils.Logger.Error("{0}", message);
                // Throwing IOException after logging makes a failed check surface to callers as an
                // I/O failure.
                throw new System.IO.IOException(message);
            }
        }

        /// <summary>
        /// Trace output goes to the Debug level.
        /// </summary>
        public static void LogTrace(string format, params object[] args)
        {
            DradaRex.Utils.Logger.Debug(format, args);
        }

        public static void LogWarning(string message)
        {
            DradaRex.Utils.Logger.Warn(message);
        }

        /// <summary>
        /// Same "{0}" wrapping as in Assertion, so arbitrary message text is written literally.
        /// </summary>
        public static void LogError(string message)
        {
            DradaRex.Utils.Logger.Error("{0}", message);
        }
    }
}
