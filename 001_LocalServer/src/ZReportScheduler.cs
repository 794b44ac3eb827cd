using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Serilog;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer.Abstractions;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.DAL.Entities;
using DradaRex.LocalServer.Descriptions;
using DradaRex.Resources;
using DradaRex.ServiceContracts.Request;

internal class ZReportScheduler : PeriodicWorker
{
    private readonly TimeSpan periodZReport;
    private readonly IMediator _mediator;

    public override string WorkerName => Strings.PeriodZReportTask;

    internal ZReportScheduler(TimeSpan periodZReport, IMediator mediator)
        : base(TimeSpan.FromMinutes(1))
    {
        this.IsEnabled = true;
        this.periodZReport = periodZReport;
        _mediator = mediator;
    }

    protected override async Task ExecuteAsync()
    {
        CalculateTimeToWait();

        CashboxState2[] timestamps;
        using (var db = Provider.GetContext())
            timestamps = await db.CashboxStates.Where(x => x.ShiftOpened != null && x.ShiftClosedOn == null).Select(x => new CashboxState2{ CashboxId = x.Cashbox.Id, StartDate = x.ShiftOpened, EndDate = DateTime.Now }).ToArrayAsync();
        foreach (var timestamp in timestamps)
        {
            var lastZReport = CalculateDateTime(timestamp.StartDate.Value);
            Log.Information(Strings.PeriodZReport_LastReportTime, lastZReport);
            await CreateQuery(timestamp.CashboxId, timestamp.EndDate.Value);
        }
    }

    private void CalculateTimeToWait()
    {
        var now = DateTime.Now;
        var calculate1 = TimeSpan.FromDays(1.0);
        var calculate2 = this.periodZReport - now.TimeOfDay;
        if (calculate2 < TimeSpan.Zero)
            calculate2 = calculate2.Add(calculate1);
        Log.Information(Strings.PeriodZReport_WaitTime, calculate2);
        Reschedule(calculate2, calculate1);
    }

    private DateTime CalculateDateTime(DateTime localTime)
    {
        var localDate = localTime.Date;
        var reportTime = localDate + periodZReport;
        if (reportTime < localTime)
            return reportTime.AddDays(1.0);

        return reportTime;
    }

    private async Task CreateQuery(long cashboxId, DateTime offlineDateTime)
    {
        string cashboxUnnum;
        using (var context = Provider.GetContext())
        {
            cashboxUnnum = await context.Cashboxes.Where(x => x.Id == cashboxId).Select(x => x.UniqueNumber).SingleAsync();
            var token = await GetToken(context, cashboxId);
            if (string.IsNullOrEmpty(token))
            {
                Log.Warning(Strings.PeriodZReport_NotFoundToken, cashboxUnnum);
                return;
            }

            Log.Information(Strings.PeriodZReport_ReportStart, cashboxUnnum);
            using (var insertContext = Provider.GetContext())
            {
                var cashboxToDescriptionMap = new ZReportDescription(insertContext)
                {
                    AutoCloseRequestAfterSpecifiedTime = DateTime.Now - offlineDateTime > TimeSpan.FromMinutes(1),
                };
                var request = new ZReportRequest
                {
                    CashboxUniqueNumber = cashboxUnnum,
                    OfflineDate = offlineDateTime,
                    Token = token
                };
                var result = await _mediator.GetResponse(cashboxToDescriptionMap, request);
                if (result.HasError())
                {
                    var error = result.Errors.First();
                    Log.Warning(Strings.PeriodZReport_Error, error.Code, error.Text);
                }
            }
        }
    }

    private async Task<string> GetToken(MainDbContext context, long cashboxId)
    {
        var lastOperation = await context.LastOperations.Where(x => x.Cashbox.Id == cashboxId).OrderByDescending(x => x.Date).FirstOrDefaultAsync();
        return lastOperation?.Request is not null ? JsonConvert.DeserializeObject<AuthorizedRequest>(lastOperation.Request).Token : await context.Cashboxes.Where(x => x.Id == cashboxId).SelectMany(x => x.Users).OrderByDescending(x => x.UserId).Select(x => x.User.CurrentToken).FirstOrDefaultAsync();
    }

    private class CashboxState2
    {
        public long CashboxId { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
