using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Services;
using DradaRex.PrintModule.ServiceContracts;
using DradaRex.ServiceContracts;

/// <summary>Ответ облака: данные и ошибки</summary>
internal class ietgcz<T> : ApiResult<T>
{
    /// <summary>Есть ошибки</summary>
    public bool donugd()
    {
        return HasError();
    }
}

/// <summary>Сведения облака о кассе</summary>
internal class ietghw
{
    public OfflineSupportMode OfflineSupportMode { get; set; }

    public OfdProtocolVersion OfdProtocolVersion { get; set; }

    public TimeSpan? ForcedUpdateTime { get; set; }

    public CashboxCurrentState CurrentState { get; set; }

    /// <summary>Регистрационный номер ККТ</summary>
    public string RegistrationNumber { get; set; }

    /// <summary>Идентификационный (заводской) номер кассы</summary>
    public uint IdentityNumber { get; set; }

    /// <summary>ИНН налогоплательщика</summary>
    public ulong TaxPayerIN { get; set; }
}

/// <summary>Состояние кассы в облаке</summary>
internal class CashboxCurrentState
{
    public int ShiftNumber { get; set; }

    public bool ShiftOpened { get; set; }

    public int DocumentNumber { get; set; }

    public decimal Cash { get; set; }

    public WorkModeEnum WorkMode { get; set; }
}

/// <summary>Ответ на вход в облако</summary>
internal class LoginResult
{
    public string Token { get; set; }
}

/// <summary>
/// Облачный клиент кассы: вход кассира, сведения о кассе, состояние связи (pvcwpe).
/// Запросы — POST JSON {RequestId, Data} на адрес облака из настроек (ApplicationSettings.Hosts), ответ — <see cref="ietgcz{T}"/>.
/// </summary>
internal partial class dyfmou : IDisposable
{
    private readonly string baseUrl;
    private readonly TimeSpan timeout;
    private readonly ProxyConfiguration proxy;

    public dyfmou(string serverUrl, TimeSpan requestTimeout, ProxyConfiguration proxySettings, FiscalizationClientSettings credentials)
    {
        baseUrl = serverUrl;
        timeout = requestTimeout;
        proxy = proxySettings;
        pvcwpe = new ConnectionState(this, credentials);
    }

    /// <summary>Состояние связи с облаком</summary>
    public ConnectionState pvcwpe { get; private set; }

    public ConnectionState Connection
    {
        get { return pvcwpe; }
    }

    /// <summary>Состояние кассы, полученное из облака</summary>
    public CashboxCurrentState CurrentState { get; private set; }

    /// <summary>Вход кассира; без связи касса остаётся в автономном режиме</summary>
    public void nkljgj(string login, string password)
    {
        ietgcz<LoginResult> response;
        try
        {
            response = Post<LoginResult>(ApiRoutes.Authorize, new { Login = login, Password = password });
        }
        catch (WebException e)
        {
            nmdmip.nwbhez("Облако недоступно: {0}", e.Message);
            pvcwpe.Update(WorkModeEnum.Offline);
            return;
        }

        if (response.donugd() || response.Data == null || string.IsNullOrEmpty(response.Data.Token))
            throw new Exception(nmdmkc.tuxgwq(response.Errors.Select(error => error.Text), Environment.NewLine));

        pvcwpe.Credentials.Update(login, password, response.Data.Token);
        pvcwpe.Update(WorkModeEnum.Online);
    }

    /// <summary>Сведения облака о кассе (настройки кассы уходят в облако)</summary>
    public ietgcz<ietghw> bsk(string fiscalNumber, string settingsXml)
    {
        return Post<ietghw>(ApiRoutes.GetCashboxState, new {
            Token = pvcwpe.Credentials.Token,
            CashboxUniqueNumber = fiscalNumber,
            Platform = Environment.OSVersion.ToString(),
            ProductVersion = typeof(dyfmou).Assembly.GetName().Version.ToString(),
            Settings = settingsXml
        });
    }

    /// <summary>Запоминает состояние кассы из облака</summary>
    public void wkdqeh(CashboxCurrentState state)
    {
        CurrentState = state;
    }

    /// <summary>Облако отвечает на пинг</summary>
    public bool Ping()
    {
        try
        {
            using (var client = CreateClient())
                client.DownloadString(ApiRoutes.Ping);
            return true;
        }
        catch (WebException)
        {
            return false;
        }
    }

    private ietgcz<T> Post<T>(string route, object request)
    {
        using (var client = CreateClient())
        {
            client.Headers.Set(HttpRequestHeader.ContentType, "application/json;charset=utf-8");
            var json = client.UploadString(route, "POST", JsonConvert.SerializeObject(new { RequestId = Guid.NewGuid(), Data = request }));
            return JsonConvert.DeserializeObject<ietgcz<T>>(json);
        }
    }

    private TimeoutWebClient CreateClient()
    {
        var client = new TimeoutWebClient { BaseAddress = baseUrl, Encoding = Encoding.UTF8, Timeout = timeout };
        if (proxy.Enabled)
            client.Proxy = new WebProxy { Address = new Uri(proxy.Address), Credentials = new NetworkCredential(proxy.UserName, proxy.Password) };
        return client;
    }

    public void Dispose()
    {
        pvcwpe.Dispose();
    }
}

/// <summary>
/// Состояние связи кассы с облаком: режим работы, учётные данные, сведения о кассе и периодические проверки.
/// </summary>
internal class ConnectionState : IDisposable
{
    private readonly dyfmou client;
    private readonly List<Timer> timers = new List<Timer>();

    public ConnectionState(dyfmou client, FiscalizationClientSettings credentials)
    {
        this.client = client;
        Credentials = credentials;
        WorkMode = WorkModeEnum.Offline;
        ItemPrices = new HashSet<uint>();
    }

    public FiscalizationClientSettings Credentials { get; private set; }

    /// <summary>Режим работы кассы</summary>
    public WorkModeEnum WorkMode { get; private set; }

    public WorkModeEnum State
    {
        get { return WorkMode; }
    }

    /// <summary>Касса работает с ограничениями: облако не подтвердило вход</summary>
    public bool hrsgtc
    {
        get { return WorkMode != WorkModeEnum.Online; }
    }

    /// <summary>Цены товаров (в копейках), известные облаку</summary>
    public HashSet<uint> ItemPrices { get; private set; }

    public OfflineSupportMode OfflineSupportMode { get; private set; }

    /// <summary>Сведения облака о кассе</summary>
    public ietghw Information { get; private set; }

    public string FiscalNumber { get; private set; }

    public void Update(WorkModeEnum workMode)
    {
        WorkMode = workMode;
    }

    public void biyvps(ietghw information)
    {
        Information = information;
    }

    public void biyvps(string fiscalNumber, ietghw information)
    {
        FiscalNumber = fiscalNumber;
        Information = information;
    }

    /// <summary>Режим по состоянию кассы в облаке</summary>
    public void bemgdd(CashboxCurrentState state)
    {
        if (state != null && state.WorkMode != WorkModeEnum.Online)
            WorkMode = state.WorkMode;
    }

    public void ojgnbk(ietghw information)
    {
        OfflineSupportMode = information.OfflineSupportMode;
    }

    /// <summary>Периодически проверяет связь с облаком</summary>
    public void oqdesg(TimeSpan dueTime, TimeSpan period)
    {
        timers.Add(new Timer(_ => Update(client.Ping() ? WorkModeEnum.Online : WorkModeEnum.Offline), null, dueTime, period));
    }

    /// <summary>Периодически обновляет сведения облака о кассе</summary>
    public void rxpihj(TimeSpan dueTime, TimeSpan period)
    {
        timers.Add(new Timer(_ => Refresh(), null, dueTime, period));
    }

    private void Refresh()
    {
        try
        {
            var info = client.bsk(FiscalNumber, null);
            if (!info.donugd())
            {
                biyvps(info.Data);
                client.wkdqeh(info.Data.CurrentState);
            }
        }
        catch (WebException e)
        {
            nmdmip.nwbhez("Облако недоступно: {0}", e.Message);
        }
    }

    public void Dispose()
    {
        foreach (var timer in timers)
            timer.Dispose();
        timers.Clear();
    }
}

/// <summary>Текст состояния связи</summary>
internal static class ConnectionStateExtensions
{
    public static string GetMessage(this WorkModeEnum workMode)
    {
        return workMode.ToString();
    }
}
