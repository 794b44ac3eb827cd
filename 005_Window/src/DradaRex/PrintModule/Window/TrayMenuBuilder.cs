using System;
using System.Linq;
using System.Windows.Forms;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Window
{
    internal static class TrayMenuBuilder
    {
        public static ContextMenu CreateContextMenu(CashboxApplicationContext cashboxService, ITrayWindow observer)
        {
            var settingsMenu = new MenuItem(CommonResource.Settings,
                (sender, _) =>
                {
                    var item = (MenuItem) sender;

                    item.Enabled = false;

                    ShowSettings(cashboxService, observer);

                    item.Enabled = true;
                });

            var cashboxesMenu = new MenuItem(CommonResource.Cashboxes);

            var cashboxes = cashboxService.GetCashboxMenuEntries();

            if (cashboxes.Length == 0)
            {
                cashboxesMenu.Visible = false;
            }
            else
            {
                foreach (var cashbox in cashboxes)
                {
                    cashboxesMenu.MenuItems.Add(new MenuItem(
                        string.Format(
                            cashbox.uxovol ?
                                CommonResource.StopCashboxWithPort :
                                CommonResource.StartCashboxWithPort,
                            cashbox.uxovoj,
                            cashbox.uxovok
                        ),
                        (sender, _) =>
                        {
                            var item = sender as MenuItem;

                            if (item.Checked)
                            {
                                cashboxService.StopCashbox(cashbox.uxovoj);

                                SetStartText(item, cashbox);
                            }
                            else
                            {
                                if (!cashboxService.TryStartCashbox(cashbox.uxovoj))
                                {
                                    return;
                                }

                                SetStopText(item, cashbox);
                            }

                            item.Checked = !item.Checked;
                        }
                    )
                    {
                        RadioCheck = true,
                        Checked = cashbox.uxovol
                    });
                    cashboxesMenu.MenuItems.Add(new MenuItem(string.Format("{0} {1}", CommonResource.Status, cashbox.uxovoj),
                        (_, _) => new StatusForm(cashbox.uxovoj).ShowDialog()));
                }
            }

            var logsMenu = new MenuItem(CommonResource.CurrentSessionLogs, (sender, _) =>
            {
                var item = (MenuItem) sender;

                item.Enabled = false;

                var form = new LogViewer();
                form.FormClosed += (_, _) => item.Enabled = true;

                form.ShowDialog();
            });

            return new(
                new[]
                {
                    settingsMenu,
                    cashboxesMenu,
                    logsMenu,
                    new MenuItem(CommonResource.Exit, ExitMenuItem_Click)
                }
            );
        }

        private static void SetStopText(MenuItem item, CashboxMenuEntry cashbox)
        {
            item.Text = string.Format(CommonResource.StopCashboxWithPort, cashbox.uxovoj, cashbox.uxovok);
        }

        private static void SetStartText(MenuItem item, CashboxMenuEntry cashbox)
        {
            item.Text = string.Format(CommonResource.StartCashboxWithPort, cashbox.uxovoj, cashbox.uxovok);
        }

        private static void ShowSettings(CashboxApplicationContext cashboxService, ITrayWindow observer)
        {
            var form = new MainSettingsForm();

            var cashboxes = cashboxService.GetCashboxMenuEntries();

            var result = form.ShowDialog();

            // Check if OK
            if (result != DialogResult.OK)
            {
                return;
            }

            cashboxService.ReloadCashboxSettings();

            var config = SettingsManagerAccessor.hweysg.ykqwjp();

            // Running cashboxes are restarted only if the user agrees
            if (cashboxService.GetCashboxMenuEntries().All(cbx => !cbx.uxovol) || ConfirmRestart())
            {
                foreach (var cashbox in cashboxes)
                {
                    if (!CashboxContainerFacade.todson(cashbox.uxovoj))
                    {
                        continue;
                    }

                    cashboxService.StopCashbox(cashbox.uxovoj);

                    if (!config.Cashboxes.ContainsKey(cashbox.uxovoj))
                    {
                        continue;
                    }

                    cashboxService.TryStartCashbox(cashbox.uxovoj);
                }
            }

            observer.imanei(config);
        }

        private static bool ConfirmRestart()
        {
            var result = MessageBox.Show(
                CommonResource.RestartNotify,
                CommonResource.Attention,
                MessageBoxButtons.YesNo
            );

            switch (result)
            {
                case DialogResult.Yes:
                    return true;

                case DialogResult.No:
                    return false;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #region Event handlers

        private static void ExitMenuItem_Click(object sender, EventArgs e)
        {
            CashboxContainerFacade.todson();

            Application.Exit();
        }

        #endregion
    }
}
