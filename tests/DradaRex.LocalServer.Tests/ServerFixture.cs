using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using DradaRex.CloudStandIn;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer.DAL;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;

namespace DradaRex.LocalServer.Tests;

/// <summary>
/// Облако-заглушка и настоящий локальный сервер (Program/Startup) на 127.0.0.1, своя база в каталоге теста
/// </summary>
public sealed class ServerFixture : IAsyncLifetime
{
    public readonly CloudState Cloud = new()
    {
        Organization = new SeedOrganization { Xin = "123456789012", Name = "Org", VatPayer = true, TaxPercents = [0, 12] },
        Users = [new SeedUser { Login = "cashier", Password = "secret", FullName = "Cashier", Code = 1 }]
    };
    /// <summary>
    /// The port is picked once per fixture, so a cloud restarted by StartCloudAsync comes back on
    /// the address the server was configured with.
    /// </summary>
    public readonly string CloudUrl = $"http://127.0.0.1:{FreePort()}/";
    /// <summary>
    /// The GUID in the name keeps each fixture's database apart from the others.
    /// </summary>
    public readonly string Db = Path.Combine(Path.GetTempPath(), $"localserver-{Guid.NewGuid():N}.db");
    public string Token;
    private WebApplication _cloud;
    private IHost _server;
    private HttpClient _http;

    public async Task InitializeAsync()
    {
        // T1..T9 - обычные кассы, P1 - режим ping, O1 - в автономном режиме 73 часа
        for (var i = 1; i <= 9; i++) AddCashbox("T" + i, OfflineSupportMode.Automatic);
        AddCashbox("P1", OfflineSupportMode.Ping);
        // OfflineHoursAgo only marks the cashbox here; the next line turns it into
        // StartOfflineMode.
        AddCashbox("O1", OfflineSupportMode.Automatic).OfflineHoursAgo = 73;
        foreach (var c in Cloud.Cashboxes.Where(x => x.OfflineHoursAgo.HasValue)) c.StartOfflineMode = DateTime.Now.AddHours(-c.OfflineHoursAgo.Value);
        await StartCloudAsync();
        (_server, _http) = await StartServerAsync();
        // The token is read from Data.Token of the auth response. If Data is missing, the indexer
        // on null fails here with a null reference rather than in a later test.
        Token = (await PostAsync("api/user/auth", new { Login = "cashier", Password = "secret" }))["Data"]!["Token"]!.ToString();
    }

    CloudCashbox AddCashbox(string number, OfflineSupportMode mode)
    {
        // IdentityNumber is 1000 plus the count before the add, so creation order gives T1..T9 the
        // numbers 1000..1008, P1 1009 and O1 1010.
        var c = new CloudCashbox { UniqueNumber = number, RegistrationNumber = "RN" + number, IdentityNumber = 1000 + Cloud.Cashboxes.Count, OfflineSupportMode = mode, Ofd = new() { Host = "ofd.example" } };
        Cloud.Cashboxes.Add(c);
        return c;
    }

    public async Task StartCloudAsync()
    {
        _cloud = CloudApp.Build(Cloud, CloudUrl.TrimEnd('/'));
        await _cloud.StartAsync();
    }

    public async Task StopCloudAsync()
    {
        await _cloud.StopAsync();
        await _cloud.DisposeAsync();
    }

    /// <summary>Запускает локальный сервер так же, как Program.Main; extra - дополнительные ключи настроек</summary>
    public async Task<(IHost, HttpClient)> StartServerAsync(params string[] extra)
    {
        var port = FreePort();
        var args = new[] { $"--config:Host={CloudUrl}", $"--config:Port={port}", $"--ConnectionStrings:Main=Data Source={Db}" }.Concat(extra).ToArray();
        var host = Program.CreateHostBuilder(args).Build();
        await host.StartAsync();
        // The fixture does not keep the returned host unless the caller assigns it to _server, as
        // InitializeAsync does.
        return (host, new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/") });
    }

    public Task<JsonNode> PostAsync(string path, object body) => PostAsync(_http, path, body);

    public static async Task<JsonNode> PostAsync(HttpClient http, string path, object body)
    {
        var response = await http.PostAsync(path, new StringContent(System.Text.Json.JsonSerializer.Serialize(body), Encoding.UTF8, "application/json"));
        // A non-200 status fails the test before the body is parsed, so callers read application
        // errors only from the Errors array of a 200 response.
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return JsonNode.Parse(await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Returns null when Errors is absent or empty; otherwise it returns the Code of the first
    /// error.
    /// </summary>
    public static int? ErrorCode(JsonNode result) => (int?)result["Errors"]?.AsArray().FirstOrDefault()?["Code"];

    public static MainDbContext Open() => Provider.GetContext();

    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public async Task DisposeAsync()
    {
        await _server.StopAsync();
        _server.Dispose();
        await _cloud.DisposeAsync();
        // файл базы остаётся: такт фонового обработчика, начатый до остановки, ещё может к нему обратиться
    }
}
