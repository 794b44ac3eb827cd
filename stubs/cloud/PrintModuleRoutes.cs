// Заменяет маршруты облака, к которым обращается модуль печати: проверка логина и пароля кассы (api/authorize),
// внесение и выплата (api/moneyoperation), X- и Z-отчёт (api/xreport/extended, api/zreport/extended),
// проверка номера кассы и сведения о ней при запуске кассы (api/cashbox/state), пинг (api/ping), приём журнала (v1/clientlogs; журналы хранятся в памяти) и сведения об
// обновлении (api-portal/external-module, XML в том виде, что читает заменитель AutoUpdaterDotNET).
// Версия модуля, которую держит облако: параметр PrintModuleVersion (например, переменная окружения), иначе 1.0.0.0.
using System.Security;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;

namespace DradaRex.CloudStandIn;

public class ModuleRequest<T> { public Guid RequestId { get; set; } public T Data { get; set; } }

public class ModuleCredentials { public string Login { get; set; } public string Password { get; set; } public string Token { get; set; } public string CashboxUniqueNumber { get; set; } }

public class ClientLog
{
    public string Settings { get; set; } public byte[] LogFile { get; set; } public string Version { get; set; } public string OSVersion { get; set; }
    public int ProcessorCount { get; set; } public string[] Cashboxes { get; set; } public string[] Logins { get; set; } public string UserDescription { get; set; }
}

public static class PrintModuleRoutes
{
    /// <summary>Журналы, присланные модулем печати</summary>
    public static readonly List<ClientLog> Logs = new();

    static IResult Fail(ApiErrorCode code, string text) => Results.Json(ApiResult.Error(code, text), CloudApp.Json);

    public static void Map(WebApplication app, CloudState state)
    {
        var version = app.Configuration["PrintModuleVersion"] ?? "1.0.0.0";

        app.MapGet("/api/ping", () => Results.Text("OK"));

        app.MapPost("/api/authorize", (ModuleRequest<ModuleCredentials> r) =>
        {
            var user = state.Users.FirstOrDefault(x => x.Login == r.Data?.Login && x.Password == r.Data?.Password);
            return user == null ? Fail(ApiErrorCode.InvalidCredentials, "Неверный логин или пароль")
                : Results.Json(new ApiResult<object>(new { Token = state.JwtOf(user) }), CloudApp.Json);
        });

        app.MapPost("/api/cashbox/state", (ModuleRequest<ModuleCredentials> r) =>
        {
            var user = state.UserOf(r.Data?.Token);
            if (user == null) return Fail(ApiErrorCode.TokenExpired, "Срок действия токена истёк");
            var c = state.Cashboxes.FirstOrDefault(x => x.UniqueNumber == r.Data.CashboxUniqueNumber);
            if (c == null) return Fail(ApiErrorCode.CashboxNotFound, "Касса не найдена: " + r.Data.CashboxUniqueNumber);
            if (c.Users != null && !c.Users.Contains(user.Login)) return Fail(ApiErrorCode.InvalidAccess, "Нет доступа к кассе");
            // сведения для запуска кассы: поддержка автономного режима, версия протокола ОФД, состояние смены
            var open = c.ShiftOpened != null && c.ShiftClosedOn == null;
            var current = new { c.ShiftNumber, ShiftOpened = open, ShiftStartedOn = open ? c.ShiftOpened : null, DocumentNumber = c.DocumentCount, c.Cash,
                                WorkMode = c.StartOfflineMode == null ? WorkModeEnum.Online : WorkModeEnum.Offline };
            return Results.Json(new ApiResult<object>(new { CashboxUniqueNumber = c.UniqueNumber, c.RegistrationNumber, c.IdentityNumber, TaxPayerIN = state.Organization.Xin, c.Name, c.ShiftNumber,
                                                            c.OfflineSupportMode, OfdProtocolVersion = OfdProtocolVersion.V202, CurrentState = current,
                                                            FiscalSettings = new { c.Sections } }), CloudApp.Json);
        });

        // внесение/выплата, X- и Z-отчёт эмулятора: те же расчёты, что для локального сервера, запрос - в конверте {RequestId, Data};
        // Z-отчёт при закрытой смене модуль печати ждёт с ошибкой InvalidStatus
        app.MapPost("/api/moneyoperation", (ModuleRequest<MoneyOperationRequest> r) => CloudApp.MoneyOperation(state, r.Data));
        app.MapPost("/api/xreport/extended", (ModuleRequest<ReportRequest> r) => CloudApp.XReport(state, r.Data));
        app.MapPost("/api/zreport/extended", (ModuleRequest<ReportRequest> r) => CloudApp.ZReport(state, r.Data, ApiErrorCode.InvalidStatus));

        app.MapPost("/v1/clientlogs", (ClientLog log) =>
        {
            if (log.LogFile == null || log.LogFile.Length == 0) return Results.BadRequest("Журнал пуст");
            int number;
            lock (Logs) { Logs.Add(log); number = Logs.Count; }
            Console.WriteLine($"Журнал №{number}: {log.LogFile.Length} байт, кассы {string.Join(",", log.Cashboxes ?? [])}, версия {log.Version}: {log.UserDescription}");
            return Results.Text("Журнал принят: " + number);
        });

        app.MapGet("/api-portal/external-module", (string cashboxes, HttpRequest request) =>
        {
            var numbers = (cashboxes ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
            if (numbers.Length == 0 || numbers.Any(n => state.Cashboxes.All(c => c.UniqueNumber != n))) return Results.NotFound();
            var url = $"{request.Scheme}://{request.Host}/api-portal/external-module/{version}_full_pkg.zip";
            return Results.Text($"<item><version>{version}</version><url>{SecurityElement.Escape(url)}</url><mandatory>false</mandatory></item>", "application/xml");
        });
    }
}
