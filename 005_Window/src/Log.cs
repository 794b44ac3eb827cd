using System;
using log4net;

/// <summary>
/// Журнал окна поверх log4net. После <see cref="Init"/> в него же пишут части модуля печати (AppLog).
/// </summary>
internal static class Log
{
    private static readonly ILog logger = LogManager.GetLogger("DradaRex");
    private static readonly Log4NetLogger writer = new Log4NetLogger(logger);

    /// <summary>Настраивает журнал (память и файлы) и направляет в него записи AppLog.</summary>
    public static void Init(DradaRex.PrintModule.AppBase.Services.LogFileAppender appender)
    {
        appender.Configure();
        Folder = appender.Folder;
        AppLog.Current = writer;
    }

    /// <summary>Папка файлов журнала.</summary>
    public static string Folder { get; private set; }

    public static void Debug(string format, params object[] args) => writer.Debug(format, args);

    public static void Info(string format, params object[] args) => writer.Info(format, args);

    public static void Warn(string format, params object[] args) => writer.Warn(format, args);

    public static void Error(string format, params object[] args) => writer.Error(format, args);

    /// <summary>Ошибка операции с устройством.</summary>
    public static void WriteOperationLog(Exception ex) => writer.Error("{0}", ex);

    public static void Error(Exception ex) => writer.Error(ex);

    public static void Exception(Exception ex) => writer.Error(ex);

    /// <summary>ILogger над log4net; область (BeginScope) пишется в свойство события "context".</summary>
    private sealed class Log4NetLogger : ILogger
    {
        private readonly ILog log;

        public Log4NetLogger(ILog log)
        {
            this.log = log;
        }

        private static string Format(string format, object[] args) =>
            args == null || args.Length == 0 ? format : string.Format(format, args);

        public void Debug(Exception ex) => log.Debug(ex.Message, ex);
        public void Debug(Exception ex, string format) => log.Debug(format, ex);
        public void Debug(string format, params object[] args) => log.Debug(Format(format, args));
        public void Info(Exception ex) => log.Info(ex.Message, ex);
        public void Info(Exception ex, string format) => log.Info(format, ex);
        public void Info(string format, params object[] args) => log.Info(Format(format, args));
        public void Warn(Exception ex) => log.Warn(ex.Message, ex);
        public void Warn(Exception ex, string format) => log.Warn(format, ex);
        public void Warn(string format, params object[] args) => log.Warn(Format(format, args));
        public void Error(Exception ex) => log.Error(ex.Message, ex);
        public void Error(Exception ex, string format) => log.Error(format, ex);
        public void Error(string format, params object[] args) => log.Error(Format(format, args));
        public void Fatal(Exception ex) => log.Fatal(ex.Message, ex);
        public void Fatal(Exception ex, string format) => log.Fatal(format, ex);
        public void Fatal(string format, params object[] args) => log.Fatal(Format(format, args));

        public IDisposable BeginScope(string name) => LogicalThreadContext.Stacks["context"].Push(name);
    }
}
