/// <summary>
/// Logging contract in which each severity from Debug to Fatal takes an exception alone, an
/// exception with a message, or a format string with arguments; it has no Trace methods. BeginScope
/// returns an IDisposable, so callers can wrap a named scope in a using block.
/// </summary>
internal interface ILogger
{
    void Debug(System.Exception ex);
    
    void Debug(System.Exception ex, string format);
    
    void Debug(string format, params object[] args);
    
    void Info(System.Exception ex);
    
    void Info(System.Exception ex, string format);
    
    void Info(string format, params object[] args);
    
    void Warn(System.Exception ex);
    
    void Warn(System.Exception ex, string format);
    
    void Warn(string format, params object[] args);
    
    void Error(System.Exception ex);
    
    void Error(System.Exception ex, string format);
    
    void Error(string format, params object[] args);
    
    void Fatal(System.Exception ex);
    
    void Fatal(System.Exception ex, string format);
    
    void Fatal(string format, params object[] args);
    
    System.IDisposable BeginScope(string name);
}
