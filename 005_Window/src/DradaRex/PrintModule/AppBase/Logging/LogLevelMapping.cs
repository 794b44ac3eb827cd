/*
 * Maps the settings log level to the log4net level of the same name. Any level without its own
 * case, Info included, goes to Info through the default branch, so an unlisted value never throws.
 */
using DradaRex.Utils.Logging.Loggers;

namespace DradaRex.PrintModule.AppBase.Logging
{
    /// <summary>Уровни журнала настроек в уровни log4net.</summary>
    internal static class LogLevelMapping
    {
        public static log4net.Core.Level ToLog4Net(this LogLevel level)
        {
            switch (level)
            {
                case LogLevel.Trace:
                    return log4net.Core.Level.Trace;
                case LogLevel.Debug:
                    return log4net.Core.Level.Debug;
                case LogLevel.Warn:
                    return log4net.Core.Level.Warn;
                case LogLevel.Error:
                    return log4net.Core.Level.Error;
                case LogLevel.Fatal:
                    return log4net.Core.Level.Fatal;
                default:
                    return log4net.Core.Level.Info;
            }
        }
    }
}
