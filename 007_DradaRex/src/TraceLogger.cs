/*
 * Every level overload funnels into Write, which emits one Trace line whose category is the level
 * name; scopes are accepted but do nothing.
 */
using System;
using System.Diagnostics;

/// <summary>ILogger, пишущий в System.Diagnostics.Trace: журнал по умолчанию, пока модуль печати не подставил свой.</summary>
internal sealed class TraceLogger : ILogger
{
    public void Debug(Exception ex) => Write(InternalLogLevel.Debug, null, ex);
    /// <summary>
    /// In the exception overloads the text is used as is and never passed through string.Format.
    /// </summary>
    public void Debug(Exception ex, string format) => Write(InternalLogLevel.Debug, format, ex);
    public void Debug(string format, params object[] args) => Write(InternalLogLevel.Debug, Format(format, args), null);
    public void Info(Exception ex) => Write(InternalLogLevel.Info, null, ex);
    public void Info(Exception ex, string format) => Write(InternalLogLevel.Info, format, ex);
    public void Info(string format, params object[] args) => Write(InternalLogLevel.Info, Format(format, args), null);
    public void Warn(Exception ex) => Write(InternalLogLevel.Warn, null, ex);
    public void Warn(Exception ex, string format) => Write(InternalLogLevel.Warn, format, ex);
    public void Warn(string format, params object[] args) => Write(InternalLogLevel.Warn, Format(format, args), null);
    public void Error(Exception ex) => Write(InternalLogLevel.Error, null, ex);
    public void Error(Exception ex, string format) => Write(InternalLogLevel.Error, format, ex);
    public void Error(string format, params object[] args) => Write(InternalLogLevel.Error, Format(format, args), null);
    public void Fatal(Exception ex) => Write(InternalLogLevel.Fatal, null, ex);
    public void Fatal(Exception ex, string format) => Write(InternalLogLevel.Fatal, format, ex);
    public void Fatal(string format, params object[] args) => Write(InternalLogLevel.Fatal, Format(format, args), null);

    /// <summary>
    /// The name is ignored, and each call returns a fresh Scope.
    /// </summary>
    public IDisposable BeginScope(string name) => new Scope();

    private static string Format(string format, object[] args)
    {
        // Without args the text stays literal, so braces survive; Info("x={0}", 5) writes "x=5",
        // and a placeholder with no matching argument throws FormatException.
        return args == null || args.Length == 0 ? format : string.Format(format, args);
    }

    private static void Write(InternalLogLevel level, string message, Exception ex)
    {
        // An exception alone gives ex.ToString(); text plus exception gives the text, a space and
        // ex.ToString(); with neither, the line has no message.
        Trace.WriteLine(ex == null ? message : (message == null ? ex.ToString() : message + " " + ex), level.ToString());
    }

    private sealed class Scope : IDisposable
    {
        /// <summary>
        /// Empty, so using blocks around BeginScope end without effect.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
