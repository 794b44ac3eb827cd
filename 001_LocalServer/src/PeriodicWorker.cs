using System;
using System.Threading;
using System.Threading.Tasks;
using Serilog;

internal abstract partial class PeriodicWorker: ITimerService, IDisposable
{
    private readonly Timer _timer;

    public abstract string WorkerName { get; }

    protected abstract Task ExecuteAsync();

    public TimeSpan Interval { get; private set; }

    public bool IsEnabled { get; set; }

    public bool IsExecuting { get; private set; }

    public bool IsStarted { get; private set; }

    protected PeriodicWorker(TimeSpan interval)
    {
        Interval = interval;
        _timer = new Timer(OnTimerTick);
    }

    public void Reset()
    {
        Wait(Interval);
        Log.Information(ResourceTextReader.ResolveText("", 57918), WorkerName);
    }

    public void Wait(TimeSpan interval)
    {
        Interval = interval;
        _timer.Change(TimeSpan.Zero, interval);
        IsStarted = true;
    }

    public void Reschedule(TimeSpan dueTime, TimeSpan interval)
    {
        Interval = interval;
        _timer.Change(dueTime, interval);
        Log.Information(string.Format(ResourceTextReader.ResolveText("", 58380), dueTime));
        IsStarted = true;
    }

    public void Stop()
    {
        if(!IsStarted)
            return;

        _timer.Dispose();
        Log.Information(ResourceTextReader.ResolveText("", 61291), WorkerName);
        IsStarted = false;
    }

    public void Dispose()
    {
        Stop();
    }

    private async void OnTimerTick(object state)
    {
        if(!IsEnabled || IsExecuting)
            return;

        Log.Information(ResourceTextReader.ResolveText("", 58293), WorkerName);
        using(await KeyedLocker.LockKeyAsync(GetType().Name))
        {
            IsExecuting = true;
            try
            {
                await ExecuteAsync();
            }
            catch (Exception e)
            {
                Log.Error(e, "{WorkerName} failed", WorkerName);
            }
            finally
            {
                IsExecuting = false;
            }
        }
    }
}
