using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using Microsoft.OpenApi.Any;
using Microsoft.OpenApi.Models;
using Serilog;
using DradaRex.LocalServer.Abstractions;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.Descriptions;
using DradaRex.LocalServer.Extensions;
using DradaRex.LocalServer.Middleware;
using DradaRex.ServiceContracts;
using DradaRex.ServiceContracts.Request;
using DradaRex.ServiceContracts.Response;

namespace DradaRex.LocalServer.Infrastructure
{
    public class Startup
    {
        public IConfiguration Configuration { get; }

        protected IHostEnvironment Hosting { get; private set; }

        public Startup(IConfiguration configuration, IHostEnvironment hosting)
        {
            Configuration = configuration;
            Hosting = hosting;
        }

        public void ConfigureServices(IServiceCollection services)
        {
            services.ConfigureLookingAtNET()
                .AddDataAnnotations()
                .AddDataAnnotationsLocalization()
                .AddApiExplorer();

            services.AddSwaggerGen(options =>
            {
                options.SchemaFilter<AppIdSchemaFilter>();
                options.MapType<DateTime>(() => new OpenApiSchema
                {
                    Example = new OpenApiString(DateTime.Now.ToString())
                });
                options.MapType<DateTime?>(() => new OpenApiSchema
                {
                    Example = new OpenApiString(DateTime.Now.ToString())
                });
                options.SwaggerDoc("v1", new OpenApiInfo
                {
                    Title = "Dradarex local server API",
                    Version = "v1",
                    Description = "Сервер обмена с ПО Dradarex для п/у Атол FPrint-11ПТк и Mercury 185Ф. " +
                                  "Запросы и ответы только в виде json, ответы всех запросов выполняются синхронно",
                    Contact = new OpenApiContact()
                    {
                        Url = new Uri("http://vendor.example")
                    }
                });
                options.CustomSchemaIds(x => x.FullName);
            });

            services.AddOptions();
            services.Configure<AppConfig>(Configuration.GetSection("config"));

            services.AddSingleton<IHttpContextAccessor, HttpContextAccessor>();

            services.AddTransient<RemoteApiClient>();
            services.AddTransient<CashboxService>();
            services.AddTransient<IRequestGateway, RefreshingHttpClient>();
            services.AddScoped<IMediator, FiscalizationMediator>();

            services.AddScoped<MainDbContext>(_ => Provider.GetContext());

            services.AddSingleton<ITextProtector>(sp => new AesStringCipher(sp.GetService<IOptions<AppConfig>>()!.Value.TextProtectorKey));

            services.AddSingleton(Configuration);

            services.AddSingleton<WorkerHostService>();

            services.AddSingleton<IHostedService>(x => x.GetRequiredService<WorkerHostService>());

            services.AddSingleton<ITimerService, DeviceService>();
            services.AddSingleton<ITimerService, CashboxSyncWorker>();

            services.AddScoped<IServerInteractionDescription<CheckOperationRequest, ApiResult<CheckOperationResponse>>, CheckOperationDescription>();
            services.AddScoped<IServerInteractionDescription<MoneyOperationRequest, ApiResult<MoneyOperationResponse>>, MoneyOperationDescription>();
            services.AddScoped<IServerInteractionDescription<XReportRequest, ApiResult<ZXReportResponse>>, XReportDescription>();
            services.AddScoped<IServerInteractionDescription<ZReportRequest, ApiResult<ZXReportResponse>>, ZReportDescription>();
            services.AddScoped<IServerInteractionDescription<AuthCredentialsRequest, ApiResult<TokenWithEmployeeInfoResponse>>, AuthClient>();

            services.AddSingleton<ZReportScheduler>(sp =>
            {
                var appConfig = sp.GetService<IOptions<AppConfig>>();

                var gateway = sp.GetRequiredService<IRequestGateway>();

                var context = Provider.GetContext();

                var cashboxService = new CashboxService(gateway, context, appConfig);

                var autoCloseShiftTime = appConfig.Value.AutoCloseShiftTime;
                return new ZReportScheduler(autoCloseShiftTime!.Value, new FiscalizationMediator(gateway, context, cashboxService, appConfig));
            });

            services.AddTransient<CashboxService>(sp => {
                var appConfig = sp.GetService<IOptions<AppConfig>>();

                var gateway = sp.GetRequiredService<IRequestGateway>();

                var context = Provider.GetContext();

                return new CashboxService(gateway, context, appConfig);
            });

            services.AddHttpClient<RemoteApiClient>((sp, client) =>
            {
                var appConfig = sp.GetService<IOptions<AppConfig>>()!.Value;

                client.Timeout = TimeSpan.FromSeconds(15);
                client.BaseAddress = new Uri(appConfig.Host);

            }).ConfigurePrimaryHttpMessageHandler(sp =>
            {
                var appConfig = sp.GetService<IOptions<AppConfig>>()!.Value;

                var handler = new HttpClientHandler{AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate};

                if (appConfig.DisableSystemProxy)
                {
                    handler.Proxy = null;
                    handler.UseProxy = false;
                }

                return handler;
            });

            AppBootstrap.AddServices(services, Configuration);
        }

        public void Configure(IApplicationBuilder app)
        {
            AppBootstrap.UseServices(app);

            if (Hosting.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();

                app.UseSwagger();
                app.UseSwaggerUI(c => c.SwaggerEndpoint("/swagger/v1/swagger.json", "Dradarex local server API"));
            }

            var appConfig = app.ApplicationServices.GetService<IOptions<AppConfig>>();

            app.UseMiddleware<RequestIdLoggingMiddleware>();

            app.UseMvc();

            app.UseStatusCodePages(new StatusCodePagesOptions
            {
                HandleAsync = async x =>
                {
                    if (x.HttpContext.Response.StatusCode == 404)
                    {
                        if (x.HttpContext.Request.Method != HttpMethod.Post.Method)
                        {
                            await x.Next(x.HttpContext);
                            return;
                        }

                        var request = ConvertToHttpRequestMessage(x.HttpContext.Request);
                        var client = x.HttpContext.RequestServices.GetService<IRequestGateway>();

                        try
                        {
                            var result = await client.SendAsync(request);

                            var resultText = await result.Content.ReadAsStringAsync();

                            foreach (var header in result.Headers)
                            {
                                if (header.Key == "Host" || header.Key == "Transfer-Encoding") continue;

                                x.HttpContext.Response.Headers[header.Key] = new StringValues(header.Value.ToArray());
                            }

                            x.HttpContext.Response.ContentType = result.Content.Headers.ContentType!.ToString();
                            x.HttpContext.Response.ContentLength = result.Content.Headers.ContentLength;
                            x.HttpContext.Response.StatusCode = (int) result.StatusCode;

                            await x.HttpContext.Response.WriteAsync(resultText);
                            return;
                        }
                        catch (TaskCanceledException e)
                        {
                            x.HttpContext.Response.StatusCode = (int) HttpStatusCode.RequestTimeout;

                            Log.Warning(e, $"Gateway timeout to cloud server");
                        }
                        catch (Exception e)
                        {
                            x.HttpContext.Abort();

                            Log.Error(e, "Host aborted. Failed with proxy request");
                        }
                    }

                    await x.Next(x.HttpContext);
                }
            });

            if (appConfig.Value.AutoCloseShiftTime is not null)
            {
                Log.Information($"Включена функция автоматического закрытия смены с Z-отчетом. Время закрытия смены: {appConfig.Value.AutoCloseShiftTime.Value}");
                app.ApplicationServices.GetService<WorkerHostService>()!.Register(app.ApplicationServices.GetRequiredService<ZReportScheduler>());
            }
            else
            {
                Log.Information("Функция автоматического закрытия смены с Z-отчетом выключена");
            }
        }

        private HttpRequestMessage ConvertToHttpRequestMessage(HttpRequest request)
        {
            var requestMessage = new HttpRequestMessage(new HttpMethod(request.Method), request.Path);

            requestMessage.Content = new StreamContent(request.Body);

            var httpContentHeaders = requestMessage.Content.Headers;
            var contentLength = request.ContentLength;

            if (request.ContentType is not null)
            {
                var contentTypeCharsetHeaderValue = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(request.ContentType);

                var mediaType = contentTypeCharsetHeaderValue.MediaType;
                var charSet = contentTypeCharsetHeaderValue.CharSet;

                requestMessage.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mediaType)
                {
                    CharSet = charSet
                };
            }

            foreach (var header in request.Headers.Where(x => x.Key != "Content-Length"))
            {
                var values = header.Value.ToArray();

                if (requestMessage.Headers.TryGetValues(header.Key, out var templates))
                {
                    values = values.Except(templates).ToArray();
                }

                if (values.Length != 0) requestMessage.Headers.TryAddWithoutValidation(header.Key, values);
            }

            httpContentHeaders.ContentLength = contentLength;

            return requestMessage;
        }
    }
}
