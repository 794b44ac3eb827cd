// Имена окна, под которыми части модуля печати зовут одни и те же классы (обфусцированные и читаемые двойни).
global using obgcrb = DradaRex.PrintModule.Window.CashboxApplicationContext;
global using ApplicationMenuSet = DradaRex.PrintModule.Window.CashboxApplicationContext;
global using ApplicationUpdaterSet = global::obgcrc;
global using AppNotifyIcon = global::dyfmmd;
global using ApplicationUpdater = global::obgcrf;
global using ApplicationConfigurationManager = DradaRex.PrintModule.Core.Configuration.SettingsManager;
global using ApplicationSettingsStorage = DradaRex.PrintModule.Core.Configuration.SettingsManager;
global using WebClientExtendedWithTimeout = DradaRex.PrintModule.Core.Services.TimeoutWebClient;
global using fcrqwp = DradaRex.PrintModule.Window.LogViewer;
global using CredentialsCheckEventArgs = global::fcrqxc;
global using fcrqwv = DradaRex.PrintModule.Window.UI.SerialPortIterator;
global using fcrqwr = DradaRex.PrintModule.Window.UI.Com0ComPortIterator;
global using fcrqxb = global::StatusEventHandler;
global using fcrqwz = global::DataEventHandler;
global using AutorunHelper = DradaRex.PrintModule.Window.AutoStartManager;
global using dyfmpa = DradaRex.PrintModule.Core.Configuration.Exceptions.SettingsValidationException;
