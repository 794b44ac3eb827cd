// Заменяет маршруты облака, к которым обращается облачная часть модуля печати:
//  - api/offlineOperation: пакет операций, сделанных кассой без связи (чеки, внесения/изъятия, X/Z-отчёты); каждая проводится
//    обычным маршрутом облака (api/check, "/", api/x-report, api/z-report) с токеном пакета, принятые хранятся с автономными номерами (GET — список);
//  - api/cashbox/closing-session: уведомление кассы о скором закрытии смены (хранятся; GET — список);
//  - api/fastsale и прочие пути быстрой продажи: проверка лицензии — у заменителя нет действующей лицензии, ответ всегда LicenseExpired.
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts;

namespace DradaRex.CloudStandIn;

public record UploadedOperation(int Batch, string CashboxUniqueNumber, string Kind, string OfflineNumber, string OfflineDate, bool Accepted, string Answer);

public record ClosingSessionNotice(string CashboxUniqueNumber, DateTimeOffset LastCommandDateTime, DateTimeOffset SystemDateTime, DateTime Received);

public static class CloudSideRoutes
{
    /// <summary>Операции из автономных пакетов</summary>
    public static readonly List<UploadedOperation> Uploaded = new();

    /// <summary>Уведомления о закрытии смены</summary>
    public static readonly List<ClosingSessionNotice> Notices = new();

    static readonly HttpClient Self = new();
    static int batches;

    static IResult Fail(ApiErrorCode code, string text) => Results.Json(ApiResult.Error(code, text), CloudApp.Json);

    public static void Map(WebApplication app, CloudState state)
    {
        app.MapPost("/api/offlineOperation", async (HttpRequest request) =>
        {
            var batch = JsonNode.Parse(await new StreamReader(request.Body).ReadToEndAsync());
            var token = (string)batch?["Token"];
            if (state.UserOf(token) == null) return Fail(ApiErrorCode.TokenExpired, "Срок действия токена истёк");
            var cashbox = (string)batch["CashboxUniqueNumber"];
            var number = Interlocked.Increment(ref batches);
            var baseUrl = $"{request.Scheme}://{request.Host}";

            async Task Send(string kind, string path, JsonNode item)
            {
                item["Token"] = token;
                var answer = await Self.PostAsync(baseUrl + path, JsonContent.Create(item));
                var text = await answer.Content.ReadAsStringAsync();
                var accepted = JsonNode.Parse(text)?["Errors"] is not JsonArray { Count: > 0 };
                var operation = new UploadedOperation(number, cashbox, kind, (string)item["OfflineNumber"], (string)item["OfflineDate"], accepted, text);
                lock (Uploaded) Uploaded.Add(operation);
                Console.WriteLine($"Автономный пакет {number} кассы {cashbox}: {kind} {operation.OfflineNumber} от {operation.OfflineDate}: {(accepted ? "принят" : "отклонён")} {text}");
            }

            foreach (var check in batch["Checks"]?.AsArray() ?? new JsonArray()) await Send("check", "/api/check", check!.DeepClone());
            foreach (var money in batch["MoneyOperations"]?.AsArray() ?? new JsonArray()) await Send("money", "/", money!.DeepClone());
            foreach (var report in batch["XzReports"]?.AsArray() ?? new JsonArray())
                await Send((int?)report!["ReportType"] == 1 ? "z-report" : "x-report", (int?)report["ReportType"] == 1 ? "/api/z-report" : "/api/x-report", report.DeepClone());
            return Results.Json(new ApiResult<bool>(true), CloudApp.Json);
        });

        app.MapGet("/api/offlineOperation", (string cashbox) => { lock (Uploaded) return Results.Json(Uploaded.Where(x => cashbox == null || x.CashboxUniqueNumber == cashbox).ToList(), CloudApp.Json); });

        app.MapPost("/api/cashbox/closing-session", (ModuleRequest<ClosingSessionNotice> r, HttpRequest request) =>
        {
            if (state.UserOf(request.Headers["Token"]) == null) return Fail(ApiErrorCode.TokenExpired, "Срок действия токена истёк");
            if (state.Cashboxes.All(c => c.UniqueNumber != r.Data?.CashboxUniqueNumber)) return Fail(ApiErrorCode.CashboxNotFound, "Касса не найдена: " + r.Data?.CashboxUniqueNumber);
            var notice = r.Data with { Received = DateTime.Now };
            lock (Notices) Notices.Add(notice);
            Console.WriteLine($"Уведомление о закрытии смены: касса {notice.CashboxUniqueNumber}, последняя команда {notice.LastCommandDateTime}, время кассы {notice.SystemDateTime}");
            return Results.Json(new ApiResult<bool>(true), CloudApp.Json);
        });

        app.MapGet("/api/cashbox/closing-session", () => { lock (Notices) return Results.Json(Notices.ToList(), CloudApp.Json); });

        // лицензии у заменителя нет: ни ключ, ни настройка, ни дата её не дают
        foreach (var path in new[] { "/api/fastsale", "/api/fastsale/confirm", "/api/server", "/api/shift/open", "/api/shift/close", "/api/drawer/open", "/api/vatvalues", "/api/printresult" })
            app.MapPost(path, () => Fail(ApiErrorCode.LicenseExpired, "Срок действия лицензии истёк"));
    }
}
