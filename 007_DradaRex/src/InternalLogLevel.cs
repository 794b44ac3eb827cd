/// <summary>
/// Severities Trace through Fatal take implicit values 0 to 5, matching LogLevel's numbering.
/// </summary>
internal enum InternalLogLevel
{
    Trace,
    Debug,
    Info,
    Warn,
    Error,
    Fatal
}
