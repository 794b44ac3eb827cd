// Stand-in for the AutoUpdater.NET library (AutoUpdaterDotNET.AutoUpdater): only the members the print module calls.
// Start asks AppCastURL for the update information (an XML item with <version>, <url>, <mandatory>) and raises
// CheckForUpdateEvent with what came back (null when the request failed).
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
    public enum Mode
    {
        Normal,
        Forced,
        ForcedDownload
    }

    public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

    public class UpdateInfoEventArgs : EventArgs
    {
        public bool IsUpdateAvailable { get; set; }
        public string CurrentVersion { get; set; }
        public Version InstalledVersion { get; set; }
        public string DownloadURL { get; set; }
        public bool Mandatory { get; set; }
    }

    public static class AutoUpdater
    {
        public static string AppCastURL;
        public static IWebProxy Proxy;
        /// <summary>
        /// In this stub UpdateFormSize, ShowSkipButton, Mandatory and UpdateMode are stored but
        /// never read, so setting them changes nothing; AutoUpdater.NET uses them to size its
        /// update form, offer a skip button and force the update.
        /// </summary>
        public static Size? UpdateFormSize;
        public static bool ShowSkipButton = true;
        public static bool Mandatory;
        public static Mode UpdateMode;

        public static event CheckForUpdateEventHandler CheckForUpdateEvent;

        public static void Start() => Start(AppCastURL, null);

        public static void Start(Assembly assembly) => Start(AppCastURL, assembly);

        public static void Start(string appCast, Assembly assembly = null)
        {
            var installed = (assembly ?? Assembly.GetEntryAssembly() ?? typeof(AutoUpdater).Assembly).GetName().Version;
            var context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                var args = Check(appCast, installed);
                if (context != null) context.Post(__ => Raise(args), null);
                else Raise(args);
            });
        }

        /// <summary>Запрос сведений об обновлении; null, если запрос не удался.</summary>
        public static UpdateInfoEventArgs Check(string appCast, Version installed)
        {
            if (string.IsNullOrEmpty(appCast))
                return null;
            try
            {
                string xml;
                using (var client = new WebClient { Proxy = Proxy })
                    xml = client.DownloadString(appCast);
                var document = new XmlDocument();
                document.LoadXml(xml);
                var item = document.SelectSingleNode("//item");
                var version = item?.SelectSingleNode("version")?.InnerText;
                if (string.IsNullOrEmpty(version))
                    return null;
                bool.TryParse(item.SelectSingleNode("mandatory")?.InnerText, out var mandatory);
                return new UpdateInfoEventArgs
                {
                    CurrentVersion = version,
                    InstalledVersion = installed,
                    IsUpdateAvailable = new Version(version) > installed,
                    DownloadURL = item.SelectSingleNode("url")?.InnerText,
                    Mandatory = mandatory
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void Raise(UpdateInfoEventArgs args)
        {
            var handler = CheckForUpdateEvent;
            if (handler != null)
                handler(args);
            else if (args != null && args.IsUpdateAvailable)
                ShowUpdateForm(args);
        }

        /// <summary>Скачивает пакет обновления во временную папку.</summary>
        public static bool DownloadUpdate(UpdateInfoEventArgs args)
        {
            if (string.IsNullOrEmpty(args?.DownloadURL))
                return false;
            try
            {
                using (var client = new WebClient { Proxy = Proxy })
                    client.DownloadFile(args.DownloadURL, Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(args.DownloadURL).LocalPath)));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// This stub shows a plain message box and, on OK, only saves the package to the temp
        /// folder; AutoUpdater.NET shows its own update form, and its download dialog starts the
        /// installer.
        /// </summary>
        public static void ShowUpdateForm(UpdateInfoEventArgs args)
        {
            var text = "Доступна версия " + args.CurrentVersion + " (установлена " + args.InstalledVersion + ").\n" + args.DownloadURL;
            if (MessageBox.Show(text, "Обновление", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                DownloadUpdate(args);
        }
    }
}
