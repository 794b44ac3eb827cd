/*
 * Adds a tray icon to the tray menu form. The icon takes the form's context menu whenever it
 * changes, activates the form on double-click, and is disposed when the form closes.
 * InitApplication and ApplicationRun hand over to the base form's imaneh and imanej.
 */
using System;
using System.Windows.Forms;

namespace DradaRex.PrintModule.Window
{
    /// <summary>Главное окно: окно меню трея и значок в трее с тем же меню.</summary>
    internal class MainForm : TrayMenuForm, IWindowCashbox
    {
        private readonly NotifyIcon notifyIcon;

        public MainForm()
        {
            notifyIcon = new NotifyIcon { Icon = Properties.Resources.icon, Text = Text, Visible = true };
            notifyIcon.DoubleClick += (sender, args) => Activate();
            ContextMenuChanged += (sender, args) => notifyIcon.ContextMenu = ContextMenu;
            FormClosed += (sender, args) => notifyIcon.Dispose();
        }

        public void InitApplication(AppContext context, CashboxApplicationContext cashboxService)
        {
            imaneh(context, cashboxService);
        }

        public void ApplicationRun()
        {
            imanej();
        }
    }
}
