using System;
using System.Threading.Tasks;
using Serilog;

/// <summary>
/// Наблюдение за связью устройства (локального сервера) с облаком: раз в несколько минут
/// запрашивает облако (ping) и пишет в журнал, когда связь пропадает или восстанавливается.
/// </summary>
internal class DeviceService : PeriodicWorker
{
    private readonly CashboxService _cashboxService;
    private bool? _available;

    public override string WorkerName => "Связь с облачным сервером";

    public DeviceService(CashboxService cashboxService) : base(TimeSpan.FromMinutes(5))
    {
        IsEnabled = true;
        _cashboxService = cashboxService;
    }

    protected override async Task ExecuteAsync()
    {
        var available = await _cashboxService.IsServiceAvailableAsync();
        if (_available != available)
            Log.Information("Облачный сервер {State}", available ? "доступен" : "недоступен");
        _available = available;
    }
}
