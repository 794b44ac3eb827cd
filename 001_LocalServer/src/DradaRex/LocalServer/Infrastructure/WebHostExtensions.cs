using System.Net;
using DasMulli.Win32.ServiceUtils;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Serilog;
using System;
using System.Reflection;
using Serilog.Debugging;
using Serilog.Settings.Configuration;

namespace DradaRex.LocalServer.Infrastructure {
    public static class WebHostExtensions {
        public static void RunAsService(this IHost host, string serviceName = null) {
            var webHostService = new WebHostService(host, serviceName);
            var serviceHost = new Win32ServiceHost(webHostService);
            serviceHost.Run();
        }

        public static IWebHostEnvironment GetHostingEnvironment(this IServiceProvider services) {
	        return services.GetRequiredService<IWebHostEnvironment>();
        }
        
        public static IWebHostBuilder ConfigureWebHost(this IWebHostBuilder webBuilder) {
			return webBuilder
				.UseStartup<Startup>()
				.UseContentRoot(AppContext.BaseDirectory)
				.UseSerilog(ConfigureLogger)
				.UseKestrel(options => {
					var version = Assembly.GetExecutingAssembly().GetName().Version;
					var settings = options.ApplicationServices.GetService<IOptions<AppConfig>>();
					var address = options.ApplicationServices.GetHostingEnvironment().IsDevelopment() || settings.Value.LocalNetwork ? IPAddress.Any : IPAddress.Loopback;
					options.Listen(address, settings.Value.Port);
					Log.Information("Started {Host}", settings.Value.Host);
					Log.Information($"Running on: http://{address}:{settings.Value.Port}");

					if (settings.Value.DisableSystemProxy) {
						Log.Information("Disabled system proxy");
					}

					Log.Information("App version:{Version}", version);
				})
				;
		}

        private static void ConfigureLogger(WebHostBuilderContext context, LoggerConfiguration configuration) {
			configuration
				.Enrich.FromLogContext() 
				.ReadFrom.Configuration(context.Configuration);
		}		
    }
}
