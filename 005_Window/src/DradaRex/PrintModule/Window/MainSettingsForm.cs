using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using DradaRex.Constants;
using DradaRex.PrintModule.AppBase.Logging;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Configuration.Exceptions;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Utils;
using DradaRex.Resources;
using DradaRex.Utils.Logging.Loggers;
using CashboxSettings = DradaRex.PrintModule.Core.Configuration.CashboxSettings;

namespace DradaRex.PrintModule.Window
{
    internal partial class MainSettingsForm : Form
    {
        public MainSettingsForm()
        {
            InitializeComponent();

            Text += " " + ApplicationInfo.Version;
        }

        private void AddCashboxButtonClick(object sender, EventArgs args)
        {
            AddNewCashboxNameToTabs(null, new CashboxSettings());
        }

        private void AddNewCashboxNameToTabs(string name, CashboxSettings cashbox)
        {
            var tabPage = new TabPage();
            var cashboxSettingsControl = new CashboxSettingsControl { Dock = DockStyle.Fill };
            tabPage.Text = name ?? NameResource.NewCashbox;
            cashboxSettingsControl.SetValues(name, cashbox);
			cashboxSettingsControl.CredentialsCheckRequested += CashboxSettingControlCredentialsCheckRequested;
			cashboxSettingsControl.DisplayNameChanged += (sender, e) => tabPage.Text = e.DisplayName;
            tabPage.Controls.Add(cashboxSettingsControl);

            cashboxesTabControl.TabPages.Add(tabPage);
        }

        private void CashboxSettingControlCredentialsCheckRequested(object sender, CredentialsCheckEventArgs args)
        {
            var hosts = GetHosts();
            var proxyConfiguration = GetProxyConfiguration();

            try
            {
                SettingsValidator.ValidateHosts(hosts);
                ValidateProxy(proxyConfiguration);
            }
            catch (SettingsValidationException exception)
            {
                MessageBox.Show(exception.Message, CommonResource.Validation, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            var networkingService = new NetworkingService(hosts.First(), proxyConfiguration);

            try
            {
                var response = networkingService.TestClientSettings(RequestWrapper.Wrap(new TestClientSettingsRequest
                {
                    Login = args.Login,
                    Password = args.Password,
                }));

                if (response == null)
                {
                    MessageBox.Show(CommonResource.HostNotAvailable, CommonResource.LicenseValidation, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                    return;
                }

                if (response.HasErrorIssues())
                {
                    MessageBox.Show(response.Errors.First().ToString(), CommonResource.Validation, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                    return;
                }

                var response1 = networkingService.CheckCashboxNumber(RequestWrapper.Wrap(new CheckCashboxNumberRequest
                {
                    Token = response.Data.Token,
                    CashboxUniqueNumber = args.CashboxUniqueNumber
                }));

                if (response1 == null)
                {
                    MessageBox.Show(CommonResource.TimeoutDuringComparingCashboxValuesOr, CommonResource.Validation,
                        MessageBoxButtons.OK,
                         MessageBoxIcon.Warning);
                    return;
                }

                if (response1.HasErrorIssues())
                {
                    MessageBox.Show(response1.Errors.First().ToString(), CommonResource.Validation, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                CashboxTokenStorage.Save(args.CashboxUniqueNumber, args.Login, args.Password, response.Data.Token);
                MessageBox.Show(CommonResource.UserDataCheckSuccess, args.CashboxUniqueNumber, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
            catch (NetworkErrorException exception)
            {
                MessageBox.Show(exception.Message, CommonResource.Validation, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private string[] GetHosts()
        {
            return hostsTextBox.Text.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void MainSettingsFormLoad(object sender, System.EventArgs e)
        {
            var configuration = ApplicationConfigurationManager.Instance.GetApplicationConfiguration();

            hostsTextBox.Text = string.Join(Environment.NewLine, configuration.Hosts);

            foreach (var cashbox in configuration.Cashboxes)
            {
                AddNewCashboxNameToTabs(cashbox.Key, cashbox.Value);
            }

            if (configuration.Cashboxes.IsEmpty())
            {
                AddNewCashboxNameToTabs(null, new CashboxSettings());
            }
            else
            {
                mainTabControl.SelectedTab = cashboxesTabPage;
            }

			WinFormsExtensions.CreateDictionary(logLevelComboBox, new[]
				{
					new MemberSettings<LogLevel>(LogLevel.Debug, EnumExtensions.GetDisplayName(LogLevel.Debug)),
					new MemberSettings<LogLevel>(LogLevel.Info, EnumExtensions.GetDisplayName(LogLevel.Info)),
					new MemberSettings<LogLevel>(LogLevel.Warn, EnumExtensions.GetDisplayName(LogLevel.Warn)),
					new MemberSettings<LogLevel>(LogLevel.Error, EnumExtensions.GetDisplayName(LogLevel.Error))
				}, configuration.LogLevel);
			WinFormsExtensions.CreateDictionary(languageComboBox, new[]
				{
					new MemberSettings<Language>(Language.Russian, EnumExtensions.GetDisplayName(Language.Russian)),
					new MemberSettings<Language>(Language.English, EnumExtensions.GetDisplayName(Language.English)),
					new MemberSettings<Language>(Language.Kazakh, EnumExtensions.GetDisplayName(Language.Kazakh))
				}, configuration.Language);

			checkUpdateButton.Visible = autorunCheckBox.Visible = !MonoRuntimeHelper.IsRunningOnMonoRuntime;

            autorunCheckBox.Checked = configuration.Autorun;

		    useProxyCheckBox.Checked = configuration.Proxy.Enabled;

		    if (configuration.Proxy.Enabled)
		    {
                proxyAddressTextBox.Text = configuration.Proxy.Address;
		        proxyLoginTextBox.Text = configuration.Proxy.UserName;
		        proxyPasswordTextBox.Text = configuration.Proxy.Password;
		    }

            logsFolderFileBrowserTextBox.Text = configuration.LogsFolder;

            logsExpirationDaysNumericUpDown.Value = configuration.LogsExpirationDays;

            networkTimeoutNumericUpDown.Value = configuration.NetworkTimeout;
		}

		private void RemoveCashboxButtonClick(object sender, EventArgs e)
		{
			var selected = cashboxesTabControl.SelectedTab;
		    cashboxesTabControl.TabPages.Remove(selected);
		}

        private void SaveCashboxSettingsClick(object sender, EventArgs args)
        {
            var cashboxSettings = cashboxesTabControl.TabPages.OfType<TabPage>()
                .SelectMany(x => x.Controls.OfType<CashboxSettingsControl>())
                .Select(x => Tuple.Create(x.CashboxName, x.GetCashboxSettings()));

            var segregatedCashboxSettings = new Dictionary<string, CashboxSettings>();

            foreach (var cashboxSetting in cashboxSettings)
            {
                try
                {
                    SettingsValidator.ValidateCashbox(cashboxSetting.Item1, cashboxSetting.Item2);
                    segregatedCashboxSettings.Add(cashboxSetting.Item1, cashboxSetting.Item2);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message, CommonResource.Validation + cashboxSetting.Item1);
                    DialogResult = DialogResult.None;
                    return;
                }
            }

	        var logsFolder = logsFolderFileBrowserTextBox.Text;

            if (logsFolder.IsNotEmpty() && !Directory.Exists(logsFolder))
            {
                MessageBox.Show(CommonResource.LogFolderIsNotExist, CommonResource.Validation);
                DialogResult = DialogResult.None;
                return;
            }

		    var proxyConfiguration = GetProxyConfiguration();

            var hosts = GetHosts();

            try
            {
                ValidateProxy(segregatedCashboxSettings);
                SettingsValidator.ValidateCashboxes(segregatedCashboxSettings);
                SettingsValidator.ValidateCashboxSettings(segregatedCashboxSettings);
                SettingsValidator.ValidateHosts(hosts);
                ValidateProxy(proxyConfiguration);
                Autorun();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, CommonResource.Validation);
                DialogResult = DialogResult.None;
                return;
            }

            var language = WinFormsExtensions.GetSelectedItem<MemberSettings<Language>>(languageComboBox).Value;

		    ApplicationConfigurationManager.Instance.SetApplicationConfiguration(new ApplicationSettings
            {
                Hosts = hosts,
                Proxy = proxyConfiguration,
                Cashboxes = segregatedCashboxSettings,
                LogLevel = WinFormsExtensions.GetSelectedItem<MemberSettings<LogLevel>>(logLevelComboBox).Value,
                LogsFolder = logsFolderFileBrowserTextBox.Text,
                LogsExpirationDays = (int)logsExpirationDaysNumericUpDown.Value,
                Autorun = autorunCheckBox.Checked,
                Language = language,
                NetworkTimeout = (int)networkTimeoutNumericUpDown.Value
            });

            ApplicationConfigurationManager.Instance.SetApplicationConfiguration(configuration => configuration.Hosts, hosts);
            LanguageService.ChangeToLanguage(language);
        }

        private void Autorun()
        {
            if (MonoRuntimeHelper.IsRunningOnMonoRuntime)
                return;

            var autorunHelper = new AutorunHelper();

            if (autorunCheckBox.Checked)
            {
                autorunHelper.EnableAutorun();
            }
            else
            {
                autorunHelper.DisableAutorun();
            }
        }

        private ProxyConfiguration GetProxyConfiguration()
        {
            var proxyConfiguration = new ProxyConfiguration();

            proxyConfiguration.Enabled = useProxyCheckBox.Checked;

            proxyConfiguration.Address = proxyAddressTextBox.Text;

            proxyConfiguration.UserName = proxyLoginTextBox.Text;

            proxyConfiguration.Password = proxyPasswordTextBox.Text;

            return proxyConfiguration;
        }

        private void UseProxyCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            proxyPasswordTextBox.Enabled = proxyLoginTextBox.Enabled = proxyAddressTextBox.Enabled =
                useProxyCheckBox.Checked;
        }

        private void ValidateProxy(ProxyConfiguration proxyConfiguration)
        {
            if (proxyConfiguration.Enabled)
            {
                SettingsValidator.ValidateProxyAddress(proxyConfiguration.Address);
            }
        }

        private void CheckForUpdatesClick(object sender, EventArgs e)
        {
            AutoUpdaterDotNET.AutoUpdater.Mandatory = true;
            AutoUpdaterDotNET.AutoUpdater.CheckForUpdateEvent += AutoUpdaterOnCheckForUpdateEvent;
            AutoUpdaterDotNET.AutoUpdater.Start();
        }

        private void AutoUpdaterOnCheckForUpdateEvent(AutoUpdaterDotNET.UpdateInfoEventArgs args)
        {
            AutoUpdaterDotNET.AutoUpdater.CheckForUpdateEvent -= AutoUpdaterOnCheckForUpdateEvent;
            AutoUpdaterDotNET.AutoUpdater.Mandatory = false;

            if (args == null)
            {
                MessageBox.Show(CommonResource.UpdateCheckingFailed, CommonResource.Information, MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
                return;
            }

            if (args.IsUpdateAvailable)
            {
                AutoUpdaterDotNET.AutoUpdater.ShowUpdateForm(args);
            }
            else if (new Version(args.CurrentVersion) == new Version())
            {
                MessageBox.Show(CommonResource.YourApplicationVersionIsUpToDate, CommonResource.Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(CommonResource.LatestVersionOfApplicationInstalled + args.CurrentVersion, CommonResource.Information, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void LogsFolderFileBrowserTextBoxFileDialogClick(object sender, EventArgs e)
        {
            var openFolderDialog = new FolderBrowserDialog();

            if (openFolderDialog.ShowDialog() != DialogResult.OK)
                return;

            logsFolderFileBrowserTextBox.Text = openFolderDialog.SelectedPath;
        }

        private void ValidateProxy(Dictionary<string, CashboxSettings> cashboxesConfigurations)
        {
            foreach (var cashboxConfiguration in cashboxesConfigurations)
            {
                var proxyConfiguration = GetProxyConfiguration();

                var firstHost = GetHosts().First();

                var networkingService = new NetworkingService(firstHost, proxyConfiguration);

                try
                {
                    var response = networkingService.TestClientSettings(RequestWrapper.Wrap(new TestClientSettingsRequest
                    {
                        Login = cashboxConfiguration.Value.Fiscalization.Login,
                        Password = cashboxConfiguration.Value.Fiscalization.Password,
                    }));

                    if (response == null)
                    {
                        MessageBox.Show(CommonResource.HostNotAvailable, CommonResource.LicenseValidation, MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                        return;
                    }

                    if (response.HasErrorIssues())
                    {
                        throw new SettingsValidationException(response.Errors.First().ToString());
                    }

                    var response1 = networkingService.CheckCashboxNumber(RequestWrapper.Wrap(new CheckCashboxNumberRequest
                    {
                        Token = response.Data.Token,
                        CashboxUniqueNumber = cashboxConfiguration.Key
                    }));

                    if (response1 == null)
                    {
                        MessageBox.Show(CommonResource.TimeoutDuringComparingCashboxValuesOr, CommonResource.Validation,
                            MessageBoxButtons.OK,
                             MessageBoxIcon.Warning);
                        return;
                    }

                    if (response1.HasErrorIssues())
                    {
                        throw new SettingsValidationException(response1.Errors.First().ToString());
                    }
                }
                catch (NetworkErrorException exception)
                {
                    MessageBox.Show(exception.Message, CommonResource.Validation, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
