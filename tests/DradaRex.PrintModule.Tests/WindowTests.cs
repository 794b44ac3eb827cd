/*
 * Exercises the WinForms side of the print module with settings written under the test data root.
 * It covers the tray menu built from the saved cashboxes, the status window of a stopped offline
 * cashbox, and the settings round trip through the settings file. It also covers the settings
 * dialog's save path against a running CashboxFixture and its cloud stub, the log viewer's level
 * filter, host validation, and the update check against a local HTTP listener. The tests share
 * SettingsManagerAccessor.CurrentManager, and the collection keeps them from running beside the
 * cashbox tests that also write settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AutoUpdaterDotNET;
using DradaRex.PrintModule.AppBase.Services;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Configuration.Exceptions;
using DradaRex.PrintModule.Core.Configuration.Printers;
using DradaRex.PrintModule.Devices;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.PrintModule.Window;
using DradaRex.PrintModule.Window.UI;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    [Collection("Print module data")]
    public class WindowTests
    {
        // настройки пишутся в каталог тестов, а не в профиль пользователя
        private static readonly string Root = TestFolder.Root;

        /// <summary>
        /// Every cashbox gets the same cashier login and an Aura printer on /dev/ttyS0; the fixed
        /// loopback host is what the settings round trip checks for.
        /// </summary>
        private static ApplicationSettings Settings(params string[] cashboxes) => new ApplicationSettings
        {
            Hosts = new[] { "http://127.0.0.1:5999/" },
            Cashboxes = cashboxes.ToDictionary(n => n, n => new CashboxSettings
            {
                Fiscalization = new FiscalizationSettings { Login = "cashier", Password = "secret" },
                Devices = new DevicesConfiguration { Printer = new PrinterConfiguration { Type = PrinterTypeEnum.Aura, Properties = new AuraPrinterSettings { Connection = new SerialPortConfiguration { PortName = "/dev/ttyS0" } } } }
            })
        };

        [Fact]
        public void Tray_menu_lists_the_cashboxes_of_the_settings()
        {
            using (var form = new TrayMenuForm())
            {
                // The form gets a new CashboxApplicationContext before the settings it lists are
                // saved.
                form.imaneh(null, new CashboxApplicationContext(null));
                SettingsManagerAccessor.CurrentManager.SaveSettings(Settings("SWK00001", "SWK00002"));
                form.imanei(SettingsManagerAccessor.CurrentManager.ykqwjp());
                var cashboxes = form.ContextMenu.MenuItems[1];
                // Item 1 of the four top-level items is the cashboxes submenu; two cashboxes give
                // four entries, and none of them is checked.
                Assert.Equal(4, form.ContextMenu.MenuItems.Count);
                Assert.True(cashboxes.Visible);
                // на кассу: запуск/остановка и её окно состояния
                Assert.Equal(4, cashboxes.MenuItems.Count);
                Assert.All(cashboxes.MenuItems.Cast<MenuItem>(), item => Assert.False(item.Checked));
                Assert.Equal("Status SWK00002", cashboxes.MenuItems[3].Text);

                // With no cashboxes the submenu is hidden rather than removed, so index 1 still
                // exists.
                SettingsManagerAccessor.CurrentManager.SaveSettings(Settings());
                form.imanei(SettingsManagerAccessor.CurrentManager.ykqwjp());
                Assert.False(form.ContextMenu.MenuItems[1].Visible);
            }
        }

        [Fact]
        public void Status_window_shows_a_stopped_offline_cashbox_with_its_offline_time()
        {
            // A random 12-character fiscal number gives the window its own repository, which other
            // tests do not touch.
            var fiscalNumber = Guid.NewGuid().ToString("N").Substring(0, 12);
            var repository = new DradaRex.PrintModule.Core.DataRepository(fiscalNumber);
            // The cashbox went offline 125 minutes ago, and 125 = 2 × 60 + 5, which the label
            // shows as 2 ч 5 мин.
            repository.Add(new DradaRex.PrintModule.DAL.Entities.Cashbox { Mode = DradaRex.Constants.Enums.WorkModeEnum.Offline, ModeChangedDateTime = DateTime.Now.AddMinutes(-125) });
            repository.SaveChanges();
            repository.Reset();
            // One queued offline ticket is saved for the same fiscal number.
            new DradaRex.PrintModule.DAL.OfflineOperationsRepository(fiscalNumber).Save(new DradaRex.PrintModule.DAL.Entities.OfflineQueueItems.TicketQueueItem { OfflineNumber = "1", SerializedContent = "{}" });

            using (var form = new StatusForm(fiscalNumber))
            {
                form.Show();
                Control Find(string name) => form.Controls.Find(name, false).Single();
                // No cashbox with this number is running, so the state reads Stopped, while the
                // mode comes from the stored Cashbox row.
                Assert.Equal(DradaRex.Resources.CommonResource.Stopped, Find("m_StateLabel").Text);
                Assert.Equal("Offline", Find("m_ModeLabel").Text);
                Assert.True(Find("m_OfflineTimeLabel").Visible);
                Assert.Equal("2 ч 5 мин", Find("m_OfflineTimeLabel").Text);
                Assert.True(Find("m_ShowLogsButton").Enabled);
            }
        }

        [Fact]
        public void Settings_are_written_to_the_settings_file_and_read_back()
        {
            var messages = new List<string>();
            // The handler is removed right after the save, so later settings changes in other
            // tests don't add to this list.
            dyfmav onChanged = (settings, message) => messages.Add(message);
            SettingsManagerAccessor.CurrentManager.ValueChanged += onChanged;
            SettingsManagerAccessor.CurrentManager.SetApplicationConfiguration(Settings("SWK00001"));
            SettingsManagerAccessor.CurrentManager.ValueChanged -= onChanged;

            var path = new SettingsStorage().DefaultSettingsPath;
            // The path starts under the test root because TestFolder's static constructor sets
            // DataRootDirectory, and touching the Root field runs that constructor.
            Assert.StartsWith(Root, path);
            Assert.Contains("/dev/ttyS0", File.ReadAllText(path));
            // ReloadSettings reads the saved settings back, so the checks below cover what was
            // written and not the object passed in.
            var read = SettingsManagerAccessor.CurrentManager.ReloadSettings();
            Assert.Equal(new[] { "http://127.0.0.1:5999/" }, read.Hosts);
            Assert.Equal("cashier", read.Cashboxes["SWK00001"].Fiscalization.Login);
            var printer = (AuraPrinterSettings)read.Cashboxes["SWK00001"].Devices.Printer.Properties;
            Assert.Equal("/dev/ttyS0", printer.Connection.PortName);
            Assert.Contains(SettingsManager.ApplicationSettingsChangedMessage, messages);
        }

        [Fact]
        public void Settings_dialog_saves_a_File_cashbox_as_File_with_its_file_name()
        {
            // A running cashbox with its cloud stub is needed because saving in the dialog logs in
            // to the cloud, and the wrong password below keeps the dialog open.
            using (new CashboxFixture())
            {
                var cashbox = SettingsManagerAccessor.CurrentManager.ykqwjp().Cashboxes[CashboxFixture.Cashbox];
                ((FilePrinterSettings)cashbox.Devices.Printer.Properties).FileName = "receipts.txt";
                cashbox.Fiscalization = new FiscalizationSettings { Login = "cashier", Password = "secret" };   // без оплат наличными, которых список не предлагает
                // A second host is added so the reload can show that every host is saved.
                var hosts = SettingsManagerAccessor.CurrentManager.ykqwjp().Hosts = SettingsManagerAccessor.CurrentManager.ykqwjp().Hosts.Concat(new[] { "http://127.0.0.1:5998/" }).ToArray();
                SettingsManagerAccessor.CurrentManager.SaveSettings(SettingsManagerAccessor.CurrentManager.ykqwjp());
                using (var form = new MainSettingsForm())
                {
                    form.Show();   // File не предлагается (ExcludedPrinterTypes): список стоит на первом типе, таблица — на настройках File
                    ((Button)form.Controls.Find("saveSettingsButton", true).Single()).PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.Equal(hosts, SettingsManagerAccessor.CurrentManager.ReloadSettings().Hosts);           // все адреса сервера, не только первый
                var printer = SettingsManagerAccessor.CurrentManager.ReloadSettings().Cashboxes[CashboxFixture.Cashbox].Devices.Printer;
                Assert.Equal(PrinterTypeEnum.File, printer.Type);
                Assert.Equal("receipts.txt", ((FilePrinterSettings)printer.Properties).FileName);

                cashbox = SettingsManagerAccessor.CurrentManager.ykqwjp().Cashboxes[CashboxFixture.Cashbox];
                cashbox.Fiscalization = new FiscalizationSettings { Login = "cashier", Password = "wrong" };   // облако не примет вход: настройки не сохраняются
                SettingsManagerAccessor.CurrentManager.SaveSettings(SettingsManagerAccessor.CurrentManager.ykqwjp());
                using (var form = new MainSettingsForm())
                {
                    form.Show();
                    var shown = new List<Form>();
                    // A WinForms timer ticks on the UI thread while the message box runs its
                    // message loop, so it can record and close the box that PerformClick opens;
                    // without it the click would block.
                    var closer = new System.Windows.Forms.Timer { Interval = 200 };
                    closer.Tick += (sender, e) => { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) { shown.Add(box); box.Close(); } };
                    closer.Start();
                    ((Button)form.Controls.Find("saveSettingsButton", true).Single()).PerformClick();
                    closer.Stop();
                    // Exactly one extra form was shown, and DialogResult None means the dialog
                    // stayed open.
                    Assert.Single(shown);
                    Assert.Equal(DialogResult.None, form.DialogResult);
                }
            }
        }

        [Fact]
        public void Log_viewer_shows_only_the_chosen_level()
        {
            // Logs go to a folder under the test root at Debug level, so both rows below are
            // written.
            Log.Init(new LogFileAppender(Path.Combine(Root, "logs"), DradaRex.Utils.Logging.Loggers.LogLevel.Debug, 90));
            Log.Info("info row");
            Log.Warn("warn row");
            using (var viewer = new LogViewer())
            {
                viewer.Show();
                // The viewer's private fields are read through Field, since the test needs its
                // binding source and its level box.
                var rows = (BindingSource)Field(viewer, "dataSource");
                Assert.Contains(rows.Cast<EventRowModel>(), row => row.Message == "info row");

                ((ToolStripComboBox)Field(viewer, "logLevelComboBox")).SelectedIndex = 3;
                // After index 3 is chosen in the level box, the binding source holds only the warn
                // row, so the info row has been filtered out.
                Assert.Equal(new[] { "warn row" }, rows.Cast<EventRowModel>().Select(row => row.Message));
                Assert.Equal("WARN", rows.Cast<EventRowModel>().Single().Level);
            }
        }

        /// <summary>
        /// Looks up a private instance field by name through reflection and returns its value.
        /// </summary>
        private static object Field(object form, string name) => form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        [Fact]
        public void Settings_with_an_empty_host_are_refused()
        {
            // A host made only of whitespace is refused, and the exception names the Hosts field.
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

            // The update address is the base URL plus URL_GET_UPDATE_INFO and the cashbox list;
            // the recorded path shows it resolves to /api-portal/external-module?cashboxes=SWK1.
            var url = new Uri(new Uri("http://127.0.0.1:" + port + "/"), DradaRex.PrintModule.AppBase.Configuration.URL.URL_GET_UPDATE_INFO + "SWK1").AbsoluteUri;
            var answer = AutoUpdater.Check(url, new Version(1, 0, 0, 0));

            // The wait is capped at 5 s, so the test goes on to stop the listener even if no
            // request arrives.
            server.Join(5000);
            listener.Stop();
            Assert.Equal("/api-portal/external-module?cashboxes=SWK1", asked);
            Assert.True(answer.IsUpdateAvailable);
            Assert.Equal("2.5.0.0", answer.CurrentVersion);
        }

        /// <summary>
        /// Same free-port step as in the fixture: the OS picks a port for a listener that is
        /// stopped at once.
        /// </summary>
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
