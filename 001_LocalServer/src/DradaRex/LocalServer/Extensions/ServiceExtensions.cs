using System;
using System.Globalization;
using Microsoft.AspNetCore.Mvc.ApiExplorer;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace DradaRex.LocalServer.Extensions
{
    public static class ServiceExtensions
    {
        private static JsonSerializerSettings _settings;

        static void PrepareJsonSettings()
        {
            _settings = new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore,
                DateFormatString = "yyyy-MM-ddTHH:mm:ssZ",
                Culture = new CultureInfo("en-GB"),
                ContractResolver = new DefaultContractResolver
                {
                    NamingStrategy = new DefaultNamingStrategy()
                }
            };
        }

        public static IMvcCoreBuilder ConfigureLookingAtNET(
            this IServiceCollection services)
        {
            PrepareJsonSettings();
            return services.AddMvcCore(x => { x.EnableEndpointRouting = false; })
                .AddNewtonsoftJson(x =>
                {
                    x.SerializerSettings.NullValueHandling = _settings.NullValueHandling;
                    x.SerializerSettings.DateFormatString = _settings.DateFormatString;
                    x.SerializerSettings.Culture = _settings.Culture;
                    x.SerializerSettings.ContractResolver = _settings.ContractResolver;
                });
        }

        public static IHostApplicationLifetime GetApplicationLifetimeService(
            this IServiceProvider services)
        {
            return services.GetRequiredService<IHostApplicationLifetime>();
        }
    }
}
