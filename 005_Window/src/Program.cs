using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

using log4net;
using log4net.Appender;

using Microsoft.Win32;

using AutoUpdaterDotNET;

using DradaRex.Constants;
using DradaRex.PrintModule.App.Helpers;
using DradaRex.PrintModule.AppBase.Configuration;
using DradaRex.PrintModule.AppBase.Services;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Services;
using DradaRex.PrintModule.Window;
using DradaRex.PrintModule.Window.Configuration;
using DradaRex.PrintModule.Window.Services;
using DradaRex.Utils;
using DradaRex.Utils.Extensions;

using Container = DradaRex.PrintModule.App.Container;

internal static partial class Program
{
    #region Fields

    private static Mutex _mutex = null;
    private static System.Threading.Timer _memoryAppenderTimer;
    private static System.Threading.Timer _updateTimer;

    private const string ForcedUpdateParam = "&forced=true";
    private const string MutexName = "E97372D1-F128-4CE0-9362-A7B594992D33";

    #endregion

    [STAThread]
    private static void Main(string[] args)
    {
        // Применяем установки отладки и обновления из конфига
        ((RuntimeOverrides)ConfigurationManager.GetSection("runtimeOverrides"))?.SetupParameters();

        EncodingRegistry.Instance.Register(new CodePageEncoding());

        var appSettings = Container.AppSettings.GetValue();
        var logsFolder = appSettings.LogsFolder.IsNotNullOrEmpty() ? appSettings.LogsFolder : ApplicationManager.MainFolder;
        Log.Init(new LogFileAppender(logsFolder, appSettings.LogLevel, appSettings.LogsExpirationDays));

        Log.Info("C{0} startup.", ApplicationManager.StartupDirectory);
        InitMemoryAppender();
        AppDomain.CurrentDomain.UnhandledException += (object o, UnhandledExceptionEventArgs e) => { Log.Error("UnhandledException", e.ExceptionObject); };

        Run(args);
    }

    /// <summary>Инициализация таймера для обработки накопленных в памяти сообщений</summary>
    private static void InitMemoryAppender()
    {
        // Раз в минуту оставляем в буфере только последние накопленные события
        _memoryAppenderTimer = new System.Threading.Timer(
            state =>
            {
                var buffer = (MemoryAppender)state;

                var events = buffer.PopAllEvents().OrderByDescending(x => x.TimeStamp).Take(1000).ToArray();
                buffer.DoAppend(events);
            },
            LogManager.GetRepository().GetAppenders().OfType<MemoryAppender>().Single(),
            TimeSpan.Zero, TimeSpan.FromMinutes(1));
    }

    private static void Run(String[] args)
    {
        var context = ReadAppContext(args);

        if (context.Forced)
        {
            ClearTempUpdateFolders();
            Application.Exit();
        }

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        IWindowCashbox window = null;
        switch (context.AppName)
        {
            case AppContextEnum.Normal:
                window = new MainForm();
                break;
            case AppContextEnum.Server:
                window = new ServerForm();
                break;
        }

        ReadCultureInfo();
        if (CheckMutex())
        {
            Log.Error("Application already started.");
            return;
        }

        var applicationContext = new CashboxApplicationContext(window);
        window.InitApplication(context, applicationContext);
        Application.ApplicationExit += (object sender, EventArgs e) =>
        {
            Log.Error("Завершаем работу, так как закрыты все окна.");
            applicationContext.Exit();
        };

        LongOperation();

        //Регистрируем метод, срабатывающий при закрытии/логоффе/выключении Windows
        SystemEvents.SessionEnding += SystemEvents_SessionEnding;

        // Подписываемся на изменение настроек приложения
        Container.AppSettings.ValueChanged += LongOperation;
        // Запускаем Application
        window.ApplicationRun();
    }

    private static void ClearTempUpdateFolders()
    {
        // Удаляем временные mono/full пакеты обновлений
        var allTempZips = Directory.GetFiles(ApplicationManager.MainFolder, "*_mono_pkg.zip")
            .Concat(Directory.GetFiles(ApplicationManager.MainFolder, "*_full_pkg.zip"));
        foreach (var zipFile in allTempZips)
        {
            if (!File.Exists(zipFile))
            {
                continue;
            }

            FileHelper.Delete(zipFile);
        }
    }

    /// <summary>
    /// Обработчик изменения настроек приложения
    /// </summary>
    private static void LongOperation(ApplicationSettings settings, string message)
    {
        if (message == "CashNumberChanged")
        {
            InitUpdateTimer();
        }
        if (message == "ApplicationSettingsChanged")
        {
            InitAutoUpdaterSettings(settings);
        }
    }

    /// <summary>Метод для срабатывания при закрытии/логоффе/выключении Windows</summary>
    private static void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
    {
        switch (e.Reason)
        {
            case SessionEndReasons.Logoff:
                Log.Warn("User logging off.");
                return;
            case SessionEndReasons.SystemShutdown:
                Log.Warn("System is shutting down.");
                Application.Exit();
                break;
        }
    }

    private static void LongOperation()
    {
        if (DebugHelper.IsDebugging)
        {
            return;
        }

        var appSettings = Container.AppSettings.GetValue();
        var minimumSize = new Size(640, 450);
        var standardSize = new Size(800, 570);
        var screenSize = Screen.PrimaryScreen.Bounds.Size;

        if (screenSize.Height >= standardSize.Height && screenSize.Width >= standardSize.Width)
        {
            AutoUpdater.UpdateFormSize = null;
        }
        else if (screenSize.Height >= minimumSize.Height && screenSize.Width >= minimumSize.Width)
        {
            AutoUpdater.UpdateFormSize = standardSize;
        }
        else
        {
            AutoUpdater.UpdateFormSize = minimumSize;
        }

        AutoUpdater.ShowSkipButton = false;

        InitAutoUpdaterSettings(appSettings);
        InitUpdateTimer();
    }

    private static void InitAutoUpdaterSettings(ApplicationSettings settings)
    {
        var cashboxes = string.Join(",", settings.Cashboxes.Select(x => x.Key));
        var urlParameter = URL.URL_GET_UPDATE_INFO + cashboxes;
        AutoUpdater.AppCastURL = Uri.TryCreate(settings.Hosts.First(), UriKind.Absolute, out var host) ? new Uri(host, urlParameter).AbsoluteUri : null;

        var proxy = settings.Proxy;
        if (!proxy.Enabled)
        {
            AutoUpdater.Proxy = null;
            return;
        }

        AutoUpdater.Proxy = new WebProxy(settings.Proxy.Address);
        if (settings.Proxy.UserName.IsNotNullOrEmpty())
        {
            AutoUpdater.Proxy.Credentials = new NetworkCredential(settings.Proxy.UserName, settings.Proxy.Password);
        }
        else
        {
            AutoUpdater.Proxy.Credentials = null;
        }
    }

    /// <summary>Запускаем таймер для ежедневного обновления</summary>
    private static void InitUpdateTimer()
    {
        if (_updateTimer != null)
        {
            _updateTimer.Dispose();
        }
        var settings = Container.AppSettings.GetValue();
        _updateTimer = null;

        if (settings.ForcedUpdateTime == null)
        {
            Log.Info("Forcing update is not configured");
            return;
        }

        Log.Info("Setting forced update time to {0}", (object)settings.ForcedUpdateTime);

        var now = DateTime.Now.TimeOfDay;
        var dueTime = settings.ForcedUpdateTime.GetValueOrDefault() - now;

        if (dueTime < TimeSpan.Zero)
        {
            dueTime = dueTime.Add(TimeSpan.FromDays(1));
        }

        Log.Info("Time left to next forced update check: {0}", dueTime);

        var callback = new TimerCallback(delegate
        {
            Log.Info("Starting forced update check");
            AutoUpdater.CheckForUpdateEvent += OnCheckDailyForUpdate;
            AutoUpdater.AppCastURL += ForcedUpdateParam;
            AutoUpdater.Mandatory= true;
            AutoUpdater.UpdateMode = Mode.ForcedDownload;
            AutoUpdater.Start();
        });
        _updateTimer = new System.Threading.Timer(callback, null, dueTime, TimeSpan.FromDays(1));
    }

    /// <summary>Обработчик принудительного обновления, срабатывающий по таймеру</summary>
    private static void OnCheckDailyForUpdate(UpdateInfoEventArgs e)
    {
        AutoUpdater.AppCastURL = AutoUpdater.AppCastURL.Replace(ForcedUpdateParam, string.Empty);
        AutoUpdater.CheckForUpdateEvent -= OnCheckDailyForUpdate;

        if (e is null)
        {
            Log.Warn("Не удалось проверить обновления");
            AutoUpdater.Mandatory = false;
            AutoUpdater.UpdateMode = Mode.Normal;
            return;
        }

        if (!e.IsUpdateAvailable)
        {
            Log.Info("No updates found. Current version: " + e.CurrentVersion);
            AutoUpdater.Mandatory = false;
            AutoUpdater.UpdateMode = Mode.Normal;
            return;
        }

        Log.Info("Update was found. Current version: " + e.CurrentVersion + ". Updating...");
        AutoUpdater.DownloadUpdate(e);
        Application.Exit();
    }

    private static void ReadCultureInfo()
    {
        var context = Container.AppSettings.GetValue();
        Localization.Localize(context.Language);
    }

    private static bool CheckMutex()
    {
        bool createdNew;
        _mutex = new Mutex(true, MutexName, out createdNew);
        if (!createdNew)
        {
            return true;
        }

        if (!DebugHelper.IsDebugging)
        {
            return false;
        }

        var currentProcess = Process.GetCurrentProcess();
        var processName = currentProcess.ProcessName;

        var duplicate = ProcessInfo.GetProcessesByName(processName).FirstOrDefault(n => n.Id != currentProcess.Id);

        if (duplicate != null)
        {
            Log.Error(string.Format("{0};Id:{1} start-up blocked", processName, duplicate.Id));
            return true;
        }

        Log.Info("Process name: " + processName + " is free for execute");
        return false;
    }

    private static AppContext ReadAppContext(string[] args)
    {
        if (args.Length == 0)
        {
            return default(AppContext);
        }

        AppContextEnum union = GetUnionAppContext(args);
        return new AppContext
        {
            AppName = ((union == 0) ? AppContextEnum.Normal : union),
            Exit = args.Contains("_exit"),
            Forced = args.Contains("_forced")
        };
    }

    private static AppContextEnum GetUnionAppContext(string[] args)
    {
        switch (args.Length)
        {
            case 0:
                return AppContextEnum.Normal;
            default:
                {
                    if (Enum.TryParse<AppContextEnum>(args[0], out var result))
                    {
                        return result;
                    }
                    return AppContextEnum.Normal;
                }
        }
    }
}
