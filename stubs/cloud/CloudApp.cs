// Заменяет облачный фискальный сервер: пользователи и токены, кассы, смены, счётчики документов,
// итоги по типам операций и оплат, наличные в кассе. Ответы вычисляются из запросов, состояние - в памяти.
// Пинг: скрытый путь (метка "#61329") начинается с '#', то есть это фрагмент адреса - запрос приходит на "GET /".
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.CloudStandIn;

public class SeedUser { public string Login { get; set; } public string Password { get; set; } public string FullName { get; set; } public int Code { get; set; } }

public class SeedOrganization { public string Xin { get; set; } public string Name { get; set; } public bool VatPayer { get; set; } public string VatNumber { get; set; } public string VatSeria { get; set; } public decimal[] TaxPercents { get; set; } = []; }

public class Section { public string Code { get; set; } public bool IsVAT { get; set; } public byte? Percent { get; set; } }

public class Summary
{
    public int Count; public decimal Sum, Vat, Change, Taken, Discount, Markup;
    public Dictionary<PaymentTypeEnum, decimal> Payments = new();
}

/// <summary>Чек, зарегистрированный облаком, с вычисленными суммами</summary>
public record KeptCheck(string CheckNumber, int ShiftNumber, OperationTypeEnum OperationType, decimal Total, decimal Vat, decimal Change, Payment[] Payments, Position[] Positions, string OfflineNumber = null, KeptModifier[] Modifiers = null);

/// <summary>Скидка/наценка на чек с её налогом: скидка (налог меньше нуля) уменьшает НДС чека, наценка увеличивает</summary>
public class KeptModifier : TicketModifier { public decimal Tax { get; set; } }

public class CloudCashbox
{
    public string UniqueNumber { get; set; } public string RegistrationNumber { get; set; } public long IdentityNumber { get; set; }
    public string Name { get; set; } public string Address { get; set; } public OfflineSupportMode OfflineSupportMode { get; set; } = OfflineSupportMode.Automatic;
    public RoundTypeEnum RoundType { get; set; } public OfdInformation Ofd { get; set; } public int ShiftNumber { get; set; } public decimal Cash { get; set; }
    public double? OfflineHoursAgo { get; set; } public string[] Users { get; set; }
    /// <summary>Смена открыта столько часов назад (для уведомления о закрытии смены); разделы кассы — фискальные настройки для модуля печати</summary>
    public double? ShiftOpenedHoursAgo { get; set; } public List<Section> Sections { get; set; } = new();
    public DateTime? StartOfflineMode, ShiftOpened, ShiftClosedOn;
    public int DocumentCount, CheckCounter;
    public decimal Deposits, Withdrawals;
    public Summary[] Ops = Enumerable.Range(0, 4).Select(_ => new Summary()).ToArray();
    public List<KeptCheck> Checks = new();
    public decimal[] NNStart = new decimal[4];
}

public class CloudState
{
    public string TokenSecret { get; set; } = "cloud-stand-in";
    public SeedOrganization Organization { get; set; } = new();
    public List<SeedUser> Users { get; set; } = new();
    public List<CloudCashbox> Cashboxes { get; set; } = new();

    public static CloudState Load(string path)
    {
        var state = JsonSerializer.Deserialize<CloudState>(File.ReadAllText(path), CloudApp.Json);
        foreach (var c in state.Cashboxes.Where(x => x.OfflineHoursAgo.HasValue))
            c.StartOfflineMode = DateTime.Now.AddHours(-c.OfflineHoursAgo.Value);
        foreach (var c in state.Cashboxes.Where(x => x.ShiftOpenedHoursAgo.HasValue))
            c.ShiftOpened = DateTime.Now.AddHours(-c.ShiftOpenedHoursAgo.Value);
        return state;
    }

    /// <summary>Срок действия токена модуля печати (параметр --token-lifetime, например 00:03:00)</summary>
    public TimeSpan TokenLifetime { get; set; } = TimeSpan.FromDays(1);

    /// <summary>Токен пользователя: не хранится, вычисляется из логина (переживает перезапуск)</summary>
    public string TokenOf(SeedUser user) =>
        "tk-" + Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(TokenSecret + "/" + user.Login)))[..24].ToLowerInvariant();

    /// <summary>Токен модуля печати: JWT (HS256 на TokenSecret) с логином и сроком действия TokenLifetime</summary>
    public string JwtOf(SeedUser user)
    {
        var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        var body = B64(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}")) + "." +
                   B64(JsonSerializer.SerializeToUtf8Bytes(new { sub = user.Login, iat = now, exp = now + (long)TokenLifetime.TotalSeconds }));
        return body + "." + B64(HMACSHA256.HashData(Encoding.UTF8.GetBytes(TokenSecret), Encoding.UTF8.GetBytes(body)));
    }

    /// <summary>Пользователь по токену: вычисленному из логина или JWT с верной подписью и не истёкшим сроком</summary>
    public SeedUser UserOf(string token)
    {
        var parts = (token ?? "").Split('.');
        if (parts.Length != 3) return Users.FirstOrDefault(u => TokenOf(u) == token);
        var sign = B64(HMACSHA256.HashData(Encoding.UTF8.GetBytes(TokenSecret), Encoding.UTF8.GetBytes(parts[0] + "." + parts[1])));
        if (sign != parts[2]) return null;
        var payload = JsonDocument.Parse(Convert.FromBase64String(parts[1].Replace('-', '+').Replace('_', '/').PadRight((parts[1].Length + 3) / 4 * 4, '='))).RootElement;
        if (payload.GetProperty("exp").GetInt64() <= DateTimeOffset.UtcNow.ToUnixTimeSeconds()) return null;
        var login = payload.GetProperty("sub").GetString();
        return Users.FirstOrDefault(u => u.Login == login);
    }

    static string B64(byte[] data) => Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_');
}

public static class CloudApp
{
    public static readonly JsonSerializerOptions Json = new()
    {
        PropertyNamingPolicy = null, PropertyNameCaseInsensitive = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        Converters = { new LenientDateTime() }
    };

    /// <summary>Даты и в виде ISO 8601, и в виде "yyyy-MM-dd HH:mm:ss", как их пишет модуль печати</summary>
    class LenientDateTime : JsonConverter<DateTime>
    {
        public override DateTime Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options) => DateTime.Parse(reader.GetString(), System.Globalization.CultureInfo.InvariantCulture);
        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options) => writer.WriteStringValue(value);
    }

    static IResult Ok<T>(T data) => Results.Json(new ApiResult<T>(data), Json);
    static IResult Fail(ApiErrorCode code, string text) => Results.Json(ApiResult.Error(code, text), Json);

    public static WebApplication Build(CloudState state, string url)
    {
        var builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls(url);
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.Converters.Add(new LenientDateTime()));
        var app = builder.Build();
        var sync = Sync;

        app.MapGet("/", () => Results.Text("OK"));

        app.MapPost("/api/user/auth", (AuthCredentialsRequest r) =>
        {
            var user = state.Users.FirstOrDefault(x => x.Login == r.Login && x.Password == r.Password);
            return user == null ? Fail(ApiErrorCode.InvalidCredentials, "Неверный логин или пароль")
                : Ok(new TokenWithEmployeeInfoResponse(state.TokenOf(user)) { FullName = user.FullName, Code = user.Code });
        });

        app.MapPost("/Cashbox/OrganizationInfoForPrint", (OrganizationInfoRequest r) =>
        {
            if (state.UserOf(r.Token) == null) return Fail(ApiErrorCode.TokenExpired, "Срок действия токена истёк");
            var o = state.Organization;
            return Ok(new OrganizationInfoForPrintResponse
            {
                TaxPayerXin = o.Xin, TaxPayerName = o.Name, TaxPayerVatNumber = o.VatNumber, TaxPayerVatSeria = o.VatSeria, VatPayer = o.VatPayer,
                TaxPercents = o.TaxPercents.Select(x => new TaxPercentApiModel { Value = x }).ToList()
            });
        });

        app.MapPost("/Cashbox/GetMobileState", (MobileCashboxRequest r) =>
        {
            lock (sync)
            {
                var error = Resolve(state, r.Token, r.CashboxUniqueNumber, out _, out var c);
                if (error != null) return error;
                return Ok(new CashboxMobileStateResponse
                {
                    CashboxIdentityNumber = c.IdentityNumber, CasboxRegistrationNumber = c.RegistrationNumber, CashboxName = c.Name, RoundType = c.RoundType,
                    Address = c.Address, Ofd = c.Ofd, OfflineSupportMode = c.OfflineSupportMode, DepositMoneyInShift = c.Deposits, WithdrawalMoneyInShift = c.Withdrawals,
                    ShiftLastDocumentNumber = c.DocumentCount, StartOfflineMode = c.StartOfflineMode, ShiftOpened = c.ShiftOpened, ShiftClosedOn = c.ShiftClosedOn,
                    ShiftNumber = c.ShiftNumber, SumInCashbox = c.Cash, StartShiftNonNullable = NonNullable(c, false), CurrentNonNullable = NonNullable(c, true),
                    Sell = Model(c.Ops[0]), Buy = Model(c.Ops[1]), ReturnSell = Model(c.Ops[2]), ReturnBuy = Model(c.Ops[3])
                });
            }
        });

        // Чек: в виде запроса локального сервера или модуля печати ({RequestId, Data: запрос})
        app.MapPost("/api/check", async (HttpRequest http) =>
        {
            using var body = await JsonDocument.ParseAsync(http.Body);
            var json = body.RootElement.TryGetProperty("Data", out var data) ? data : body.RootElement;
            var r = json.Deserialize<CheckOperationRequest>(Json);
            // скидка/наценка модуля печати: Sum, Tax и Type (0 — скидка, 1 — наценка) вместо AffectedSum и налога со знаком
            if (json.TryGetProperty("TicketModifiers", out var modifiers) && modifiers.ValueKind == JsonValueKind.Array)
                r.TicketModifiers = modifiers.EnumerateArray().Select(m =>
                {
                    var kept = m.Deserialize<KeptModifier>(Json);
                    if (!m.TryGetProperty("Sum", out var sum)) return kept;
                    var sign = m.TryGetProperty("Type", out var t) && t.GetInt32() == 0 ? -1 : 1;
                    kept.AffectedSum = sign * sum.GetDecimal();
                    kept.Tax *= sign;
                    return kept;
                }).ToArray();
            lock (sync)
            {
                var error = Resolve(state, r.Token, r.CashboxUniqueNumber, out var user, out var c);
                if (error != null) return error;
                if (ShiftTooLong(c)) return Fail(ApiErrorCode.ShiftIsOpenedMoreThan24Hours, "Смена открыта более 24 часов, закройте смену");
                var type = (int)r.OperationType;
                if (type > 3) return Fail(ApiErrorCode.BadRequest, "Неверный тип операции");
                var positions = r.Positions.Where(x => !x.IsStorno).ToArray();
                if (positions.Length == 0 || r.Payments.Length == 0) return Fail(ApiErrorCode.BadRequest, "Чек без позиций или оплат");
                var vat = positions.Sum(x => x.Tax) + r.TicketModifiers.OfType<KeptModifier>().Sum(x => x.Tax);
                var total = positions.Sum(p => Math.Round(p.Price * p.Count - (p.DiscountDeleted ? 0 : p.Discount) + (p.MarkupDeleted ? 0 : p.Markup), 2, MidpointRounding.AwayFromZero))
                            - (r.Discount ?? 0) + (r.Markup ?? 0) + r.TicketModifiers.Sum(x => x.AffectedSum);
                if (r.RoundType == RoundTypeEnum.Half) total = Math.Round(total * 10, MidpointRounding.AwayFromZero) / 10;
                var paid = r.Payments.Sum(x => x.Sum);
                if (paid < total) return Fail(ApiErrorCode.WrongSum, $"Сумма оплат {paid} меньше суммы чека {total}");
                var change = r.Change ?? paid - total;
                var cash = r.Payments.Where(x => x.PaymentType == PaymentTypeEnum.Cash).Sum(x => x.Sum) - change;
                var cashOut = r.OperationType == OperationTypeEnum.Buy || r.OperationType == OperationTypeEnum.ReturnSell;
                if (cashOut && c.Cash < cash) return Fail(ApiErrorCode.WrongSum, $"Недостаточно наличных в кассе: {c.Cash}");

                var now = DateTime.Now;
                OpenShift(c, now);
                var s = c.Ops[type];
                s.Count++; s.Sum += total; s.Change += change; s.Taken += total + change; s.Vat += vat;
                s.Discount += (r.Discount ?? 0) + positions.Where(x => !x.DiscountDeleted).Sum(x => x.Discount);
                s.Markup += (r.Markup ?? 0) + positions.Where(x => !x.MarkupDeleted).Sum(x => x.Markup);
                foreach (var p in r.Payments)
                    s.Payments[p.PaymentType] = s.Payments.GetValueOrDefault(p.PaymentType) + p.Sum - (p.PaymentType == PaymentTypeEnum.Cash ? change : 0);
                c.Cash += cashOut ? -cash : cash;
                c.DocumentCount++;
                c.CheckCounter++;
                var checkNumber = $"{c.IdentityNumber}{c.CheckCounter:D6}";
                c.Checks.Add(new KeptCheck(checkNumber, c.ShiftNumber, r.OperationType, total, vat, change, r.Payments, r.Positions, r.OfflineNumber, r.TicketModifiers.OfType<KeptModifier>().ToArray()));
                Console.WriteLine($"Чек {checkNumber} ({r.OperationType}{(r.OfflineNumber == null ? "" : ", автономный " + r.OfflineNumber)}), смена {c.ShiftNumber}: итог {total}, НДС {vat}, сдача {change}, оплаты "
                                  + string.Join(", ", r.Payments.Select(p => $"{p.PaymentType} {p.Sum}")) + ", позиции " + string.Join(", ", r.Positions.Select(p => $"{p.PositionName} {p.Count}×{p.Price}{(p.IsStorno ? " сторно" : "")}"))
                                  + string.Concat(r.TicketModifiers.OfType<KeptModifier>().Select(m => $", {(m.AffectedSum < 0 ? "скидка" : "наценка")} {m.Text} {Math.Abs(m.AffectedSum)} (НДС {m.Tax})")));
                return Ok(new CheckOperationResponse
                {
                    Cashbox = Info(c), DateTime = now, CheckNumber = checkNumber, ShiftNumber = c.ShiftNumber, CheckOrderNumber = c.DocumentCount,
                    EmployeeName = user.FullName, StartOfflineMode = c.StartOfflineMode,
                    TicketUrl = $"http://{c.Ofd?.Host}/t/?i={checkNumber}&f={c.RegistrationNumber}&s={total:0.00}&t={now:yyyyMMddTHHmmss}",
                    TicketPrintUrl = $"Ticket/Print?cashbox={c.UniqueNumber}&shift={c.ShiftNumber}&check={r.ExternalCheckNumber}"
                });
            }
        });

        // Сохранённые чеки кассы (или всех касс) с их скидками/наценками и налогами
        app.MapGet("/api/check", (string cashbox) => { lock (sync) return Results.Json(state.Cashboxes.Where(c => cashbox == null || c.UniqueNumber == cashbox).SelectMany(c => c.Checks).ToList(), Json); });

        // Внесение/изъятие: путь облака - корень адреса
        app.MapPost("/", (MoneyOperationRequest r) => MoneyOperation(state, r));
        app.MapPost("/api/x-report", (XReportRequest r) => XReport(state, r));
        app.MapPost("/api/z-report", (ZReportRequest r) => ZReport(state, r));

        PrintModuleRoutes.Map(app, state);
        CloudSideRoutes.Map(app, state);
        return app;
    }

    static readonly object Sync = new();

    // Находит пользователя и кассу по токену и номеру; при ошибке - ответ с ошибкой
    static IResult Resolve(CloudState state, string token, string cashboxNumber, out SeedUser user, out CloudCashbox cashbox)
    {
        cashbox = null;
        user = state.UserOf(token);
        if (user == null) return Fail(ApiErrorCode.TokenExpired, "Срок действия токена истёк");
        if (cashboxNumber == null) return null;
        cashbox = state.Cashboxes.FirstOrDefault(x => x.UniqueNumber == cashboxNumber);
        if (cashbox == null) return Fail(ApiErrorCode.CashboxNotFound, "Касса не найдена: " + cashboxNumber);
        if (cashbox.Users != null && !cashbox.Users.Contains(user.Login)) return Fail(ApiErrorCode.InvalidAccess, "Нет доступа к кассе");
        return null;
    }

    /// <summary>Внесение или изъятие: изъятие не больше наличных в кассе; первая операция после закрытия открывает смену</summary>
    internal static IResult MoneyOperation(CloudState state, MoneyOperationRequest r)
    {
        lock (Sync)
        {
            var error = Resolve(state, r.Token, r.CashboxUniqueNumber, out _, out var c);
            if (error != null) return error;
            if (r.Sum <= 0) return Fail(ApiErrorCode.ValidationError, "Сумма должна быть больше нуля");
            if (ShiftTooLong(c)) return Fail(ApiErrorCode.ShiftPeriodExceed24HoursYouMustCloseShift, "Смена открыта более 24 часов, закройте смену");
            var withdrawal = r.OperationType == MoneyPlacementTypeEnum.Withdrawal;
            if (withdrawal && c.Cash < r.Sum) return Fail(ApiErrorCode.NotEnoughCashInCashbox, $"Недостаточно наличных в кассе: {c.Cash}");
            var now = DateTime.Now;
            OpenShift(c, now);
            if (withdrawal) { c.Cash -= r.Sum; c.Withdrawals += r.Sum; } else { c.Cash += r.Sum; c.Deposits += r.Sum; }
            c.DocumentCount++;
            return Ok(new MoneyOperationResponse { Cashbox = Info(c), DateTime = now, Sum = c.Cash, StartOfflineMode = c.StartOfflineMode });
        }
    }

    /// <summary>X-отчёт по текущей смене</summary>
    internal static IResult XReport(CloudState state, ReportRequest r)
    {
        lock (Sync)
        {
            var error = Resolve(state, r.Token, r.CashboxUniqueNumber, out var user, out var c);
            if (error != null) return error;
            if (c.ShiftOpened != null && c.ShiftClosedOn == null) c.DocumentCount++;
            return Ok(Report(state, c, user, r, c.DocumentCount));
        }
    }

    /// <summary>Z-отчёт: закрывает смену; следующий документ откроет новую</summary>
    internal static IResult ZReport(CloudState state, ReportRequest r, ApiErrorCode closedError = ApiErrorCode.ShiftAlreadyClosed)
    {
        lock (Sync)
        {
            var error = Resolve(state, r.Token, r.CashboxUniqueNumber, out var user, out var c);
            if (error != null) return error;
            if (c.ShiftOpened == null || c.ShiftClosedOn != null) return Fail(closedError, "Смена уже закрыта");
            c.ShiftClosedOn = DateTime.Now;
            return Ok(Report(state, c, user, r, c.ShiftNumber));
        }
    }

    static bool ShiftTooLong(CloudCashbox c) => c.ShiftOpened != null && c.ShiftClosedOn == null && DateTime.Now - c.ShiftOpened.Value > TimeSpan.FromDays(1);

    /// <summary>Открывает новую смену, если текущая закрыта или ещё не открывалась</summary>
    static void OpenShift(CloudCashbox c, DateTime now)
    {
        if (c.ShiftOpened != null && c.ShiftClosedOn == null) return;
        c.ShiftNumber++; c.ShiftOpened = now; c.ShiftClosedOn = null;
        c.DocumentCount = 0; c.Deposits = 0; c.Withdrawals = 0;
        for (var i = 0; i < 4; i++) { c.NNStart[i] += c.Ops[i].Sum; c.Ops[i] = new Summary(); }
    }

    static CashboxInfo Info(CloudCashbox c) => new(c.UniqueNumber, c.RegistrationNumber, c.IdentityNumber.ToString(), c.Address, c.Ofd);

    static NonNullableApiModel NonNullable(CloudCashbox c, bool current)
    {
        double V(int i) => (double)(c.NNStart[i] + (current ? c.Ops[i].Sum : 0));
        return new NonNullableApiModel { Sell = V(0), Buy = V(1), ReturnSell = V(2), ReturnBuy = V(3) };
    }

    static OperationTypeSummaryApiModel Model(Summary s) => new()
    {
        Count = s.Count, VAT = (double)s.Vat, Change = (double)s.Change, Taken = (double)s.Taken, Discount = (double)s.Discount, Markup = (double)s.Markup,
        PaymentsByTypesApiModel = s.Payments.Select(x => new PaymentsByTypeApiModel { Type = x.Key, Sum = (double)x.Value }).ToArray()
    };

    static ZXReportResponse Report(CloudState state, CloudCashbox c, SeedUser user, ReportRequest r, int number) => new()
    {
        ReportNumber = number, ExternalReportId = r.ExternalCheckNumber, ControlSum = Math.Abs((r.ExternalCheckNumber ?? "").GetHashCode()),
        TaxPayerName = state.Organization.Name, TaxPayerIN = state.Organization.Xin, TaxPayerVAT = state.Organization.VatPayer,
        TaxPayerVATNumber = state.Organization.VatNumber, TaxPayerVATSeria = state.Organization.VatSeria,
        CashboxIN = c.IdentityNumber, CashboxRN = c.RegistrationNumber, CashboxSN = c.UniqueNumber, CashierCode = user.Code,
        ShiftNumber = c.ShiftNumber, DocumentCount = c.DocumentCount, StartOn = c.ShiftOpened ?? default, CloseOn = c.ShiftClosedOn, ReportOn = DateTime.Now,
        StartOfflineMode = c.StartOfflineMode, SumInCashbox = (double)c.Cash, PutMoneySum = (double)c.Deposits, TakeMoneySum = (double)c.Withdrawals, Ofd = c.Ofd,
        StartNonNullable = NonNullable(c, false), EndNonNullable = NonNullable(c, true),
        Sell = Model(c.Ops[0]), Buy = Model(c.Ops[1]), ReturnSell = Model(c.Ops[2]), ReturnBuy = Model(c.Ops[3])
    };
}
