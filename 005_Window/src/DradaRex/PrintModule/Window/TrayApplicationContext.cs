using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoUpdaterDotNET;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Window.Properties;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Window
{
    class TrayApplicationContext : ApplicationContext, ApplicationUpdaterSet, AppNotifyIcon
    {
        private NotifyIcon notifyIcon;
        private ApplicationMenuSet menu;

        public TrayApplicationContext() {
        }

        public void imaneh(ApplicationUpdater updater, ApplicationMenuSet a)
        {
            menu = a;

            var exeVer = Assembly.GetExecutingAssembly().GetName().Version;
            var ver = "Версия: " + exeVer;

            notifyIcon = new NotifyIcon
            {
                Text = ver,
                Visible = true,
                Icon = Properties.Resources.icon
            };
        }

        private void InitContextMenu()
        {
            notifyIcon.ContextMenu = ContextMenuBuilder.Build(menu, this);
        }

        public void imanej()
        {
            Assembly updaterAssembly = null;
            AutoUpdater.Start(updaterAssembly);

            var autoStartCashboxes = SettingsManagerAccessor.CurrentManager.ykqwjp().Cashboxes.Where(ch => ch.Value.AutoStart).ToArray();

            foreach (var x in autoStartCashboxes)
                menu.TryStartCashbox(x.Key);

            InitContextMenu();

            Application.Run(this);
        }

        public void imanek(string c, string t)
        {
            notifyIcon.ShowBalloonTip(1000, c, t, ToolTipIcon.Info);
            AppLog.WriteInfo("{0}: {1}", new object[] { c, t });
        }

        public void imanel(string printerName) {
            InitContextMenu();
        }

        public void imanei(ApplicationSettings s) {
            InitContextMenu();
        }

        public void mjdnpg(string c, string t) {
                            notifyIcon.ShowBalloonTip(1000, c, t, ToolTipIcon.Info);
        }

        public void mjdnph(string c, string t) {
                            notifyIcon.ShowBalloonTip(5000, c, t, ToolTipIcon.Error);
        }
    }
}
