using log4net;
using log4net.Appender;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using log4net.Core;
using DradaRex.PrintModule.Window.UI;
using DradaRex.PrintModule.Core.Configuration;

namespace DradaRex.PrintModule.Window
{
    public partial class LogViewer : Form
    {
        const long MaximumLogSizeByteCountAllowedForUpload = 1024 * 1024 * 5;

        public LogViewer()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            FillControlWithEvents();

            var logLevelsChoice = new DropDownItem<LogLevel>[]
            {
                new DropDownItem<LogLevel>(LogLevel.All, Resources.Resources.LogViewerLogLevelAll),
                new DropDownItem<LogLevel>(LogLevel.Debug, Resources.Resources.LogViewerLogLevelDebug),
                new DropDownItem<LogLevel>(LogLevel.Info, Resources.Resources.LogViewerLogLevelInformation),
                new DropDownItem<LogLevel>(LogLevel.Warn, Resources.Resources.LogViewerLogLevelWarnings),
                new DropDownItem<LogLevel>(LogLevel.Error, Resources.Resources.LogViewerLogLevelErrors)
            };

            logLevelComboBox.BindDropDown(logLevelsChoice, LogLevel.All);
            logLevelComboBox.SelectedIndexChanged += OnLogLevelChanged;
        }

        private void OnLogLevelChanged(object o, EventArgs e)
        {
            var logLevel = (DropDownItem<LogLevel>)logLevelComboBox.SelectedItem;
            FillControlWithEvents(logLevel.Value);
        }

        private void FillControlWithEvents(LogLevel logLevel = LogLevel.All)
        {
            var memoryAppender = LogManager.GetRepository().GetAppenders().OfType<MemoryAppender>().Single();
            var events = memoryAppender.GetEvents().AsEnumerable().Reverse();

            if (logLevel != LogLevel.All)
            {
                events = events.Where(z => z.Level == GetLogLevel(logLevel));
            }

            ((ISupportInitialize)dataGridView).BeginInit();

            dataSource.Clear();

            foreach (LoggingEvent @event in events)
            {
                var context = @event.LookupProperty("context")?.ToString();

                dataSource.Add(new EventRowModel
                {
                    Date = @event.TimeStamp.ToString("G"),
                    Thread = @event.ThreadName,
                    Level = @event.Level.ToString(),
                    Context = context,
                    Message = @event.RenderedMessage,
                });
            }

            ((ISupportInitialize)dataGridView).EndInit();
        }

        private Level GetLogLevel(LogLevel logLevel)
        {
            switch (logLevel)
            {
                case LogLevel.Debug:
                    return log4net.Core.Level.Debug;
                case LogLevel.Info:
                    return log4net.Core.Level.Info;
                case LogLevel.Warn:
                    return log4net.Core.Level.Warn;
                case LogLevel.Error:
                    return log4net.Core.Level.Error;
                default:
                    throw new ArgumentOutOfRangeException(nameof(logLevel));
            }
        }

        private void OnCellFormatting(Object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex != 2)
                return;

            var cellStyle = dataGridView.Rows[e.RowIndex].DefaultCellStyle;
            var level = (string)e.Value;

            if (level == Resources.Resources.LogViewerLogLevelErrors)
            {
                cellStyle.ForeColor = Color.Red;
            }
            else if (level == Resources.Resources.LogViewerLogLevelWarnings)
            {
                cellStyle.ForeColor = Color.OrangeRed;
            }
        }

        private void RefreshDataClick(Object sender, EventArgs e)
        {
            FillControlWithEvents();
        }

        private void SendLogClick(Object sender, EventArgs e)
        {
            var dialog = new SendLogDialog();

            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;

            var result = SendLogAndSystemInfo(dialog.Message);

            if (result.IsFailure)
            {
                MessageBox.Show(result.ErrorMessage, Resources.Resources.FailedToSendLog, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(Resources.Resources.LogWasGood);
            }
        }

        private VoidOrError SendLogAndSystemInfo(string comment)
        {
            var logAppender = LogManager
                .GetRepository()
                .GetAppenders()
                .OfType<RollingFileAppender>()
                .SingleOrDefault();

            if (logAppender == null)
            {
                return VoidOrError.Error(Resources.Resources.LogIsNotFound);
            }

            var logFileOrError = GetLogFileContent(logAppender.File);

            if (logFileOrError.IsFailure)
            {
                return VoidOrError.Error(logFileOrError.ErrorMessage);
            }

            if (logFileOrError.Value.Length > MaximumLogSizeByteCountAllowedForUpload)
            {
                return VoidOrError.Error(Resources.Resources.LogIsTooLong);
            }

            var configuration = ApplicationSettingsStorage.Instance.Get();
            var sendResult = UploadLog(configuration, logFileOrError.Value, comment);

            if (sendResult.IsFailure)
            {
                return VoidOrError.Error(sendResult.ErrorMessage);
            }

            return VoidOrError.Void();
        }

        private ValueOrError<byte[]> GetLogFileContent(string filePath)
        {
            if (!File.Exists(filePath))
                return ValueOrError<byte[]>.Error(Resources.Resources.IoStreamNotFound);

            try
            {
                using (var outStream = new MemoryStream())
                {
                    var zipFile = new ZipFile
                    {
                        CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression,
                        CompressionMethod = CompressionMethod.BZip2
                    };

                    using (ZipFile zip = zipFile)
                    {
                        zip.AddFile(filePath, string.Empty);
                        zip.Save(outStream);
                    }

                    return ValueOrError<byte[]>.FromValue(outStream.ToArray());
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                return ValueOrError<byte[]>.Error(Resources.Resources.FailedToReadTheContentOfTheLog);
            }
        }

        private VoidOrError UploadLog(ApplicationSettings settings, byte[] logFileContent, string comment)
        {
            var secureConfiguration = JsonHelper.Serialize(settings);

            foreach (var cashbox in settings.Cashboxes)
            {
                secureConfiguration = secureConfiguration.Replace("\"" + cashbox.Value.Fiscalization.Password + "\"", "*secure data*");
            }

            try
            {
                using (var uploader = new WebClientExtendedWithTimeout())
                {
                    uploader.BaseAddress = settings.Hosts.First();
                    uploader.Encoding = Encoding.UTF8;

                    var encoding = uploader.Encoding;
                    uploader.Headers.Set(HttpRequestHeader.ContentType, "application/json");
                    uploader.Headers.Set(HttpRequestHeader.ContentEncoding, encoding.BodyName);

                    var bodyObject = JsonHelper.Serialize(new WindowsUploadModel
                    {
                        Settings = secureConfiguration,
                        LogFile = logFileContent,
                        Version = Versioning.Version,
                        OSVersion = Environment.OSVersion.ToString(),
                        ProcessorCount = Environment.ProcessorCount,
                        Cashboxes = settings.Cashboxes.Select(x => x.Key).ToArray(),
                        Logins = settings.Cashboxes.Select(x => x.Value.Fiscalization.Login).ToArray(),
                        UserDescription = comment
                    });

                    Log.Info(uploader.UploadString("v1/clientlogs", "POST", bodyObject));
                    return VoidOrError.Void();
                }
            }
            catch (WebException exception)
            {
                Log.Error(exception);
                return VoidOrError.Error(Resources.Resources.NetworkException + exception.Message + Environment.NewLine + Resources.Resources.CautionInformationContainsConfiguration);
            }
            catch (Exception exception)
            {
                Log.Error(exception);
                return VoidOrError.Error(Resources.Resources.SystemError);
            }
        }
    }
}
