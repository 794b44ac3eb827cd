using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Serilog;
using Serilog.Context;

namespace DradaRex.LocalServer.Middleware
{
    public class RequestIdLoggingMiddleware
    {
        private readonly RequestDelegate _next;

        public RequestIdLoggingMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            using(LogContext.PushProperty("RequestTraceID", context.TraceIdentifier))
            {
                Log.Information("Запрос {method}: {path} {query}", context.Request.Method, context.Request.Path, context.Request.QueryString);
                await _next(context);
                Log.Information("Ответ {path}: {statusCode}", context.Request.Path, context.Response.StatusCode);
            }
        }
    }
}
