using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;


internal class WorkerHostService: IHostedService, IDisposable
{
    public WorkerHostService(IEnumerable<ITimerService> workers)
    {
        _workers = new List<ITimerService>(workers);
    }

    private static readonly object _syncRoot = new object();
    private readonly List<ITimerService> _workers;

    public Task StartAsync(CancellationToken cancellationToken)
    {
        lock(_syncRoot)
        {
            foreach(var worker in _workers.Where(x => !x.IsRunning))
            {
                worker.Reset();
            }
        }
        return Task.CompletedTask;
    }

    public Task StopAsync(CancellationToken cancellationToken)
    {
        Dispose();
        return Task.CompletedTask;
    }

    public void Dispose()
    {
        lock(_syncRoot)
        {
            foreach(var worker in _workers.Where(x => x.IsRunning))
            {
                worker.Stop();
            }
            _workers.Clear();
        }
    }
    public void Register(ITimerService task)
    {
        lock(_syncRoot)
        {
            _workers.Add(task);
            task.Reset();
        }
    }
}
