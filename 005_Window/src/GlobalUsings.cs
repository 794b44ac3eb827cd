// Имена окна, под которыми части модуля печати зовут одни и те же классы.
global using CashboxApplicationContext = DradaRex.PrintModule.Window.CashboxApplicationContext;
global using ApplicationMenuSet = DradaRex.PrintModule.Window.CashboxApplicationContext;
global using ApplicationUpdaterSet = global::ITrayWindow;
global using AppNotifyIcon = global::ICashboxNotifier;
global using ApplicationUpdater = global::IStartupContext;
global using ApplicationConfigurationManager = DradaRex.PrintModule.Core.Configuration.SettingsManager;
global using ApplicationSettingsStorage = DradaRex.PrintModule.Core.Configuration.SettingsManager;
global using WebClientExtendedWithTimeout = DradaRex.PrintModule.Core.Services.TimeoutWebClient;
global using LogViewer = DradaRex.PrintModule.Window.LogViewer;
global using CredentialsCheckEventArgs = global::CashboxCredentialsEventArgs;
global using SerialPortIterator = DradaRex.PrintModule.Window.UI.SerialPortIterator;
global using Com0ComPortIterator = DradaRex.PrintModule.Window.UI.Com0ComPortIterator;
global using AutorunHelper = DradaRex.PrintModule.Window.AutoStartManager;
global using SettingsValidationException = DradaRex.PrintModule.Core.Configuration.Exceptions.SettingsValidationException;
global using MainSettingsForm = DradaRex.PrintModule.Window.MainSettingsForm;
global using CashboxSettingsControl = global::fcrqwx;
