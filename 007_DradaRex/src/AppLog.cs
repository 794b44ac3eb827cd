using System;

/// <summary>
/// Журнал программы под именами, которыми его зовут части модуля печати; двойня — ILogger.
/// Записи уходят в <see cref="Current"/>: по умолчанию в System.Diagnostics.Trace, модуль печати
/// подставляет свой журнал.
/// </summary>
internal static partial class AppLog
{
  internal static ILogger Current { get; set; } = new TraceLogger();

  internal static void nwbhey(string format, params object[] args) => Current.Error(format, args);

  internal static void nwbhey(Exception ex) => Current.Error(ex);

  internal static void nwbhey(string message, Exception ex) => Current.Error(ex, message);

  internal static void WriteWarning(string format, params object[] args) => Current.Warn(format, args);

  internal static void WriteDebug(string format, params object[] args) => Current.Debug(format, args);

  internal static void WriteInfo(string format, params object[] args) => Current.Info(format, args);
}
