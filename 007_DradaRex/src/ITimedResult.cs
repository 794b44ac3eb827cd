/// <summary>
/// Timed result with an optional value, elapsed time and expiry flag; Complete and Reset return
/// results, so calls can be chained.
/// </summary>
internal interface ITimedResult<T>
{
    bool HasValue {
        get;
    }
    
    System.TimeSpan Elapsed {
        get;
    }
    
    T Value {
        get;
    }
    
    bool IsExpired {
        get;
    }
    
    ITimedResult<T> Complete(T task);
    
    ITimedResult<T> Reset();
}
