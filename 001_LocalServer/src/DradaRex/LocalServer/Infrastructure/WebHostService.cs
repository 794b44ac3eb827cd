using System.Reflection;
using DasMulli.Win32.ServiceUtils;
using Microsoft.Extensions.Hosting;
using DradaRex.LocalServer.Extensions;

namespace DradaRex.LocalServer.Infrastructure
{
    public class WebHostService : IWin32Service
    {
        private readonly IHost _host;
        private bool _stopRequestedByWindows;
        private readonly string _serviceName;
        public string ServiceName => _serviceName;

        public WebHostService(IHost host, string serviceName = null)
        {
            _serviceName = serviceName ?? Assembly.GetEntryAssembly().GetName().Name;
            _host = host;
        }

        public void Start(string[] startupArguments, ServiceStoppedCallback serviceStoppedCallback)
        {
            _host.Services.GetApplicationLifetimeService().ApplicationStopped.Register(() =>
            {
                if (!_stopRequestedByWindows)
                {
                    serviceStoppedCallback();
                }
            });
            _host.Start();
        }

        public void Stop()
        {
            _stopRequestedByWindows = true;
            _host.Dispose();
        }
    }
}
