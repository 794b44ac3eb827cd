using DradaRex.Constants.Enums;
using DradaRex.LocalServer.DAL.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using static DradaRex.LocalServer.Tests.ServerFixture;

namespace DradaRex.LocalServer.Tests;

/// <summary>
/// Работы пользователя через настоящий Startup против облака-заглушки, затем правила автономного режима
/// </summary>
public class LocalServerTests : IClassFixture<ServerFixture>
{
    private readonly ServerFixture _f;

    public LocalServerTests(ServerFixture f) => _f = f;

    object Sale(string cashbox, OperationTypeEnum type = OperationTypeEnum.Sell, decimal cash = 500, decimal card = 200, decimal? discount = null) => new
    {
        _f.Token, CashboxUniqueNumber = cashbox, OperationType = type, Discount = discount,
        Positions = new[] { new { PositionName = "A", Count = 2m, Price = 150m, Tax = 32.14m }, new { PositionName = "B", Count = 1m, Price = 400m, Tax = 42.86m } },
        Payments = new[] { new { PaymentType = PaymentTypeEnum.Cash, Sum = cash }, new { PaymentType = PaymentTypeEnum.Card, Sum = card } }
    };

    object Money(string cashbox, MoneyPlacementTypeEnum type, decimal sum) => new { _f.Token, CashboxUniqueNumber = cashbox, OperationType = type, Sum = sum };

    static async Task<CashboxState> StateAsync(string cashbox)
    {
        using var db = Open();
        return await db.CashboxStates.Include(x => x.OperationsSummary).ThenInclude(x => x.PaymentsSummary).SingleAsync(x => x.Cashbox.UniqueNumber == cashbox);
    }

    [Fact]
    public async Task Login_WrongPasswordIsRefused()
    {
        var wrong = await _f.PostAsync("api/user/auth", new { Login = "cashier", Password = "bad" });
        Assert.Equal((int)ApiErrorCode.InvalidCredentials, ErrorCode(wrong));
        var right = await _f.PostAsync("api/user/auth", new { Login = "cashier", Password = "secret" });
        Assert.Equal(_f.Token, right["Data"]!["Token"]!.ToString());
    }

    [Fact]
    public async Task Sale_TwoPositionsTwoPaymentTypes_IsRegisteredAndCounted()
    {
        var result = await _f.PostAsync("api/check", Sale("T1"));
        Assert.Null(ErrorCode(result));
        Assert.False((bool)result["Data"]!["OfflineMode"]!);
        var state = await StateAsync("T1");
        var sell = state.OperationsSummary.Single(x => x.Type == OperationTypeEnum.Sell);
        Assert.Equal(700, sell.Sum);
        Assert.Equal(200, sell.PaymentsSummary.Single(x => x.Type == PaymentTypeEnum.Card).Sum);
        Assert.Equal(500, state.SumInCashbox);
        Assert.Equal(1, state.ShiftNumber);
    }

    [Fact]
    public async Task Sale_CheckModifierIsCountedInTheShift()
    {
        var sale = new
        {
            _f.Token, CashboxUniqueNumber = "T9", OperationType = OperationTypeEnum.Sell,
            Positions = new[] { new { PositionName = "A", Count = 1m, Price = 700m } },
            TicketModifiers = new[] { new { Text = "D", AffectedSum = -100m } },
            Payments = new[] { new { PaymentType = PaymentTypeEnum.Cash, Sum = 700m } }
        };
        Assert.Null(ErrorCode(await _f.PostAsync("api/check", sale)));
        var state = await StateAsync("T9");
        Assert.Equal((600d, 600d), (state.OperationsSummary.Single(x => x.Type == OperationTypeEnum.Sell).Sum, state.SumInCashbox));
    }

    [Fact]
    public async Task Return_TakesCashFromTheDrawer()
    {
        await _f.PostAsync("api/check", Sale("T2", cash: 700, card: 0));
        var result = await _f.PostAsync("api/check", Sale("T2", OperationTypeEnum.ReturnSell, cash: 700, card: 0));
        Assert.Null(ErrorCode(result));
        var state = await StateAsync("T2");
        Assert.Equal(700, state.OperationsSummary.Single(x => x.Type == OperationTypeEnum.ReturnSell).Sum);
        Assert.Equal(0, state.SumInCashbox);
    }

    [Fact]
    public async Task DepositAndWithdrawal_WithdrawalOverCashIsRefused()
    {
        var deposit = await _f.PostAsync("", Money("T3", MoneyPlacementTypeEnum.Deposit, 1000));
        Assert.Equal(1000m, (decimal)deposit["Data"]!["Sum"]!);
        var withdrawal = await _f.PostAsync("", Money("T3", MoneyPlacementTypeEnum.Withdrawal, 300));
        Assert.Equal(700m, (decimal)withdrawal["Data"]!["Sum"]!);
        var over = await _f.PostAsync("", Money("T3", MoneyPlacementTypeEnum.Withdrawal, 701));
        Assert.Equal((int)ApiErrorCode.NotEnoughCashInCashbox, ErrorCode(over));
        var state = await StateAsync("T3");
        Assert.Equal((700, 1000, 300), (state.SumInCashbox, state.CashDeposits, state.CashWithdrawals));
    }

    [Fact]
    public async Task XReport_ShowsShiftTotals()
    {
        await _f.PostAsync("api/check", Sale("T4"));
        var report = (await _f.PostAsync("api/x-report", new { _f.Token, CashboxUniqueNumber = "T4" }))["Data"]!;
        Assert.Equal(700, (double)report["Sell"]!["Taken"]!);
        Assert.Equal(500, (double)report["SumInCashbox"]!);
        Assert.Null(report["CloseOn"]);
    }

    [Fact]
    public async Task ZReport_ClosesShift_NextCheckOpensNewShift()
    {
        await _f.PostAsync("api/check", Sale("T5"));
        var z = await _f.PostAsync("api/z-report", new { _f.Token, CashboxUniqueNumber = "T5" });
        Assert.NotNull(z["Data"]!["CloseOn"]);
        Assert.NotNull((await StateAsync("T5")).ShiftClosedOn);
        var next = (await _f.PostAsync("api/check", Sale("T5")))["Data"]!;
        Assert.Equal((2, 1), ((int)next["ShiftNumber"]!, (int)next["CheckOrderNumber"]!));
        var state = await StateAsync("T5");
        Assert.Equal((2, 700d), (state.ShiftNumber, state.NNStartSell));
    }

    [Fact]
    public async Task AutomaticZReport_AtAutoCloseShiftTime()
    {
        var at = DateTime.Now.AddSeconds(5).TimeOfDay;
        var (host, _) = await _f.StartServerAsync($"--config:AutoCloseShiftTime={at:hh\\:mm\\:ss}");
        try
        {
            await Task.Delay(1500);
            await _f.PostAsync("api/check", Sale("T6"));
            Assert.Null((await StateAsync("T6")).ShiftClosedOn);
            for (var i = 0; i < 40 && (await StateAsync("T6")).ShiftClosedOn == null; i++)
                await Task.Delay(250);
            Assert.NotNull((await StateAsync("T6")).ShiftClosedOn);
            Assert.NotNull(_f.Cloud.Cashboxes.Single(x => x.UniqueNumber == "T6").ShiftClosedOn);
        }
        finally
        {
            await host.StopAsync();
            host.Dispose();
        }
    }

    [Fact]
    public async Task UnknownPost_IsAnsweredByTheCloud()
    {
        var result = await _f.PostAsync("Cashbox/OrganizationInfoForPrint", new { _f.Token });
        Assert.Equal("123456789012", result["Data"]!["TaxPayerXin"]!.ToString());
    }

    [Fact]
    public async Task Offline_OperationsAreRegisteredLocally_AndRulesRefuseWithTheirCodes()
    {
        foreach (var c in new[] { "T7", "T8", "P1", "O1" })
            await _f.PostAsync("", Money(c, MoneyPlacementTypeEnum.Deposit, 100));
        await _f.StopCloudAsync();
        try
        {
            Assert.Equal((int)ApiErrorCode.MustBeCorrectValue, ErrorCode(await _f.PostAsync("api/user/auth", new { Login = "cashier", Password = "bad" })));
            Assert.Null(ErrorCode(await _f.PostAsync("api/user/auth", new { Login = "cashier", Password = "secret" })));

            var sale = await _f.PostAsync("api/check", Sale("T7"));
            Assert.True((bool)sale["Data"]!["OfflineMode"]!);
            Assert.Contains("&s=600.00&", (await _f.PostAsync("api/check", Sale("T8", discount: 100)))["Data"]!["TicketUrl"]!.ToString());
            Assert.Equal((int)ApiErrorCode.WrongSum, ErrorCode(await _f.PostAsync("api/check", Sale("T7", OperationTypeEnum.ReturnSell, cash: 700, card: 0))));
            Assert.Equal((int)ApiErrorCode.NotEnoughCashInCashbox, ErrorCode(await _f.PostAsync("", Money("T7", MoneyPlacementTypeEnum.Withdrawal, 601))));
            Assert.Equal(500m, (decimal)(await _f.PostAsync("", Money("T7", MoneyPlacementTypeEnum.Withdrawal, 100)))["Data"]!["Sum"]!);
            Assert.Null(ErrorCode(await _f.PostAsync("api/z-report", new { _f.Token, CashboxUniqueNumber = "T7" })));
            Assert.Equal((int)ApiErrorCode.ShiftAlreadyClosed, ErrorCode(await _f.PostAsync("api/z-report", new { _f.Token, CashboxUniqueNumber = "T7" })));
            using (var db = Open())
                Assert.Equal(new[] { RequestType.SaleOrReturn, RequestType.Operation, RequestType.ZReport },
                    await db.OfflineRequests.Where(x => x.Cashbox.UniqueNumber == "T7").Select(x => x.Type).ToArrayAsync());

            Assert.Equal((int)ApiErrorCode.OfflineModeProlongLimitAchieved, ErrorCode(await _f.PostAsync("api/check", Sale("O1"))));
            Assert.Equal((int)ApiErrorCode.OfflineMode72H, ErrorCode(await _f.PostAsync("", Money("O1", MoneyPlacementTypeEnum.Deposit, 1))));
            Assert.Equal((int)ApiErrorCode.InternalOfflineError, ErrorCode(await _f.PostAsync("api/check", Sale("P1"))));
        }
        finally
        {
            await _f.StartCloudAsync();
        }
    }

    [Fact]
    public void TextProtector_TakesItsKeyFromTheSettings()
    {
        using var host = Program.CreateHostBuilder([$"--config:Host={_f.CloudUrl}", $"--ConnectionStrings:Main=Data Source={_f.Db}", "--config:TextProtectorKey=0123456789abcdef"]).Build();
        var protector = host.Services.GetRequiredService<ITextProtector>();
        Assert.Equal("2trade", protector.Decrypt(protector.Protect("2trade")));
    }

    [Fact]
    public void DateTimeToleranceComparer_EqualTimesHaveOneHash()
    {
        var comparer = new DateTimeToleranceComparer();
        var time = new DateTime(2024, 1, 1, 10, 0, 0, 900);
        foreach (var other in new DateTime?[] { time.AddMilliseconds(200), time.AddTicks(1) })
        {
            Assert.True(comparer.Equals(time, other));
            Assert.Equal(comparer.GetHashCode(time), comparer.GetHashCode(other));
        }
    }

    class CountingWorker : PeriodicWorker
    {
        public int Runs;
        public bool Throws;
        public CountingWorker() : base(TimeSpan.FromHours(1)) { }
        public override string WorkerName => nameof(CountingWorker);
        protected override Task ExecuteAsync() { Runs++; return Throws ? throw new InvalidOperationException() : Task.CompletedTask; }
    }

    [Fact]
    public async Task PeriodicWorker_DisabledWorkerDoesNotRun_AFailedTickRunsAgain()
    {
        using var disabled = new CountingWorker();
        using var enabled = new CountingWorker { IsEnabled = true };
        using var failing = new CountingWorker { IsEnabled = true, Throws = true };
        disabled.Reset();
        enabled.Reset();
        failing.Wait(TimeSpan.FromMilliseconds(300));
        await Task.Delay(2000);
        Assert.Equal((0, 1), (disabled.Runs, enabled.Runs));
        Assert.True(failing.Runs > 1);
    }
}
