/*
 * Sets up log4net for the whole process. Configure creates the log folder and deletes old log
 * files. It then replaces the root appenders with one in-memory appender and one daily rolling
 * file that share a layout. The root level comes from the settings level via ToLog4Net; the
 * constructor only stores its arguments.
 */
using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using DradaRex.PrintModule.AppBase.Logging;
using DradaRex.Utils.Logging.Loggers;

namespace DradaRex.PrintModule.AppBase.Services
{
    /// <summary>
    /// Журнал программы: события этой сессии в памяти (окно журнала) и файлы по дням в папке журналов,
    /// которые хранятся заданное число дней.
    /// </summary>
    internal sealed class LogFileAppender
    {
        public const string FileName = "PrintModule.log";

        private readonly string folder;
        private readonly LogLevel level;
        private readonly int expirationDays;

        public LogFileAppender(string folder, LogLevel level, int expirationDays)
        {
            this.folder = folder;
            this.level = level;
            this.expirationDays = expirationDays;
        }

        public string Folder => folder;

        public string FilePath => Path.Combine(folder, FileName);

        /// <summary>Настраивает log4net: один MemoryAppender и один RollingFileAppender.</summary>
        public void Configure()
        {
            Directory.CreateDirectory(folder);
            DeleteExpiredFiles();

            var layout = new PatternLayout("%date [%thread] %-5level %property{context} - %message%newline%exception");
            layout.ActivateOptions();

            var memory = new MemoryAppender { Layout = layout };
            memory.ActivateOptions();

            var rolling = new RollingFileAppender
            {
                File = FilePath,
                Encoding = System.Text.Encoding.UTF8,
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Date,
                DatePattern = ".yyyyMMdd",
                StaticLogFileName = true,
                LockingModel = new FileAppender.MinimalLock(),
                Layout = layout
            };
            rolling.ActivateOptions();

            var hierarchy = (Hierarchy)LogManager.GetRepository();
            // Clearing the root appenders first means a repeated Configure swaps in new appenders
            // instead of writing each event twice.
            hierarchy.Root.RemoveAllAppenders();
            hierarchy.Root.AddAppender(memory);
            hierarchy.Root.AddAppender(rolling);
            hierarchy.Root.Level = level.ToLog4Net();
            hierarchy.Configured = true;
        }

        private void DeleteExpiredFiles()
        {
            // Zero or a negative day count keeps every file.
            if (expirationDays <= 0)
                return;
            // The pattern matches the current file and the rolled copies with their .yyyyMMdd
            // suffix. For example, with 7 days, any file last written more than seven days before
            // now is deleted.
            foreach (var file in Directory.GetFiles(folder, FileName + "*"))
            {
                if (File.GetLastWriteTime(file) < DateTime.Now.AddDays(-expirationDays))
                    File.Delete(file);
            }
        }
    }
}
