internal abstract partial class PeriodicWorker
{
    /// <summary>
    /// Reports IsStarted under the IsRunning name that ITimerService declares.
    /// </summary>
    public bool IsRunning => IsStarted;
}
