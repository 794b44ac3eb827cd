using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DradaRex.LocalServer.DAL;

internal class CashboxSyncWorker: PeriodicWorker
{
    private readonly CashboxService _cashboxService;

    public override string WorkerName => "Состояние касс и смен";

    public CashboxSyncWorker(CashboxService cashboxService): base(TimeSpan.FromDays(1))
    {
        IsEnabled = true;
        _cashboxService = cashboxService;
    }

    protected override async Task ExecuteAsync()
    {
        long[] cashboxIds;
        using (var db = Provider.GetContext())
        {
            cashboxIds = await db.Cashboxes.Select(x => x.Id).ToArrayAsync();
        }
        foreach(var cashboxId in cashboxIds)
        {
            await _cashboxService.RefreshOrganizationInfoAsync(cashboxId);
            await _cashboxService.RefreshCashboxStateAsync(cashboxId);
        }
    }
}
