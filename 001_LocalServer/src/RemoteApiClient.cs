using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Net.Http;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using DradaRex.LocalServer.DAL;
using DradaRex.Resources;

[SuppressMessage("ReSharper", "ClassNeverInstantiated.Global")]
class RemoteApiClient : IRequestGateway
{
    private readonly JsonSerializerSettings _settings;
    private readonly IHttpContextAccessor _contextAccessor;
    private readonly HttpClient _client;

    private TimeSpan _timeout;

    public RemoteApiClient(IHttpContextAccessor contextAccessor, HttpClient client)
    {
        _contextAccessor = contextAccessor;
        _client = client;

        SetRequestHeaders();

        _timeout = TimeSpan.FromSeconds(5);

        _settings = new JsonSerializerSettings
        {
            NullValueHandling = NullValueHandling.Ignore,
            Culture = new CultureInfo("ru-RU"),
            DateFormatString = "yyyy-MM-ddTHH:mm:ss",
            Formatting = Newtonsoft.Json.Formatting.None
        };
    }

    public async Task<T> SendRequest<T>(string uri, object obj, MainDbContext dbContext) where T : class
    {
        var json = JsonConvert.SerializeObject(obj, _settings);
        var sw = new Stopwatch();
        Log.Debug(LocalResource.Json_Post, uri, json);

        try
        {
            sw.Start();
            var task = _client.PostAsync(uri, new StringContent(json, Encoding.UTF8, "application/json"));
            var timeoutTask = Task.Delay(_timeout);
            await Task.WhenAny(task, timeoutTask);
            if (task.IsCompletedSuccessfully)
            {
                var response = await task;
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    sw.Stop();
                    Log.Debug(LocalResource.Json_GetOk, uri, content, sw.ElapsedMilliseconds);
                    return JsonConvert.DeserializeObject<T>(content, _settings);
                }
                return default;
            }
            Log.Warning(LocalResource.Json_GetError_Timeout, uri);
            return default;
        }
        catch (HttpRequestException ex)
        {
            Log.Warning(ex, LocalResource.Json_GetError_NotAvailable, uri);
            return default;
        }
        catch (TaskCanceledException)
        {
            Log.Warning(LocalResource.Json_GetError_Timeout, uri);
            return default;
        }
        catch (OperationCanceledException)
        {
            Log.Warning(LocalResource.Json_GetOk_Cancel, uri);
            return default;
        }
        catch (Exception ex)
        {
            Log.Error(ex, LocalResource.Json_GetError, uri);
            return default;
        }
    }

    public void SetTimeout(TimeSpan timeout)
    {
        _timeout = timeout;
        _client.Timeout = timeout;
    }

    public async Task<HttpResponseMessage> SendAsync(HttpRequestMessage message)
    {
        return await _client.SendAsync(message);
    }

    private void SetRequestHeaders()
    {
        _client.DefaultRequestHeaders.Add("User-Agent", "DradaRexLocalServer/" + Assembly.GetExecutingAssembly().GetName().Version);
        var context = _contextAccessor.HttpContext;
        if (context?.Request.Headers.ContainsKey("X-DradaRex-Temp") == true)
        {
            var value = _contextAccessor.HttpContext.Request.Headers["X-DradaRex-Temp"].ToString();
            _client.DefaultRequestHeaders.Add("X-DradaRex-Temp", value);                
        }
    }

    private bool OnValidationCallback(HttpRequestMessage _,
        X509Certificate2 __,
        X509Chain chain,
        SslPolicyErrors errors)
    {
        if (errors == SslPolicyErrors.None) return true;

        Log.Warning(LocalResource.Validation_Error_Policy, errors);

        foreach (var status in chain.ChainStatus)
        {
            if (status.Status == X509ChainStatusFlags.NoError) continue;
            Log.Warning(LocalResource.Validation_Error, status.Status, status.StatusInformation);
        }

        return false;
    }
}
