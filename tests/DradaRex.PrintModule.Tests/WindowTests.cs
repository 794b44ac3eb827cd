using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AutoUpdaterDotNET;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Configuration.Exceptions;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    public class WindowTests
    {
        [Fact]
        public void Settings_with_an_empty_host_are_refused()
        {
            var error = Assert.Throws<SettingsValidationException>(() => SettingsValidator.ValidateHosts(new[] { " " }));
            Assert.Equal("Hosts", error.Field);
        }

        [Fact]
        public void Update_check_reports_the_version_the_server_holds()
        {
            var port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string asked = null;
            var server = new Thread(() =>
            {
                var context = listener.GetContext();
                asked = context.Request.Url.PathAndQuery;
                var body = Encoding.UTF8.GetBytes("<item><version>2.5.0.0</version><url>http://127.0.0.1/pkg.zip</url></item>");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            server.Start();

            var url = new Uri(new Uri("http://127.0.0.1:" + port + "/"), DradaRex.PrintModule.AppBase.Configuration.URL.URL_GET_UPDATE_INFO + "SWK1").AbsoluteUri;
            var answer = AutoUpdater.Check(url, new Version(1, 0, 0, 0));

            server.Join(5000);
            listener.Stop();
            Assert.Equal("/api-portal/external-module?cashboxes=SWK1", asked);
            Assert.True(answer.IsUpdateAvailable);
            Assert.Equal("2.5.0.0", answer.CurrentVersion);
        }

        private static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }
    }
}
