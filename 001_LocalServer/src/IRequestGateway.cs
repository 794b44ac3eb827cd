using System;
using System.Net.Http;
using System.Threading.Tasks;
using DradaRex.LocalServer.DAL;

/// <summary>
/// Отправка запросов в облачный сервер
/// </summary>
internal interface IRequestGateway
{
    /// <summary>
    /// POST json-запроса; null, если облако недоступно или ответило не 2xx
    /// </summary>
    Task<T> SendRequest<T>(string uri, object obj, MainDbContext dbContext) where T : class;

    void SetTimeout(TimeSpan timeout);

    Task<HttpResponseMessage> SendAsync(HttpRequestMessage message);
}

internal static class RequestGatewayExtensions
{
    public static void SetTimeOut(this IRequestGateway gateway, TimeSpan timeout)
    {
        gateway.SetTimeout(timeout);
    }
}
