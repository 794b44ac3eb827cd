/*
 * Builds the web host and runs it either in the console or as a Windows service. The service path
 * is taken for an explicit --service flag, or on Windows when the process is not interactive, as
 * under the service manager. The flag is removed before the arguments reach the default builder.
 */
using System;
using System.Linq;
using Microsoft.Extensions.Hosting;
using DradaRex.LocalServer.Infrastructure;

namespace DradaRex.LocalServer
{
    /// <summary>
    /// Запуск локального сервера: в консоли или как служба Windows (аргумент --service)
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var host = CreateHostBuilder(args).Build();
            // Environment.UserInteractive is false when the process has no desktop session, so a
            // service start also works without the flag.
            if (args.Contains("--service") || (OperatingSystem.IsWindows() && !Environment.UserInteractive))
                host.RunAsService();
            else
                host.Run();
        }

        /// <summary>
        /// The content root is the program directory, so configuration files beside the program are
        /// found whatever the current directory is.
        /// </summary>
        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args.Where(x => x != "--service").ToArray())
                .UseContentRoot(AppContext.BaseDirectory)
                .ConfigureWebHost(webBuilder => webBuilder.ConfigureWebHost());
    }
}
