using System;
using System.IO;

namespace DradaRex.PrintModule.App.Helpers
{
    /// <summary>Каталоги программы.</summary>
    internal static class ApplicationManager
    {
        /// <summary>Каталог данных программы (журналы по умолчанию, пакеты обновлений).</summary>
        public static string MainFolder
        {
            get
            {
                var folder = DataDirectories.DataRootDirectory;
                DataDirectories.EnsureDirectoryExists(folder);
                return folder;
            }
        }

        /// <summary>Каталог, из которого запущена программа.</summary>
        public static string StartupDirectory => AppDomain.CurrentDomain.BaseDirectory;
    }

    /// <summary>Сведения об отладке.</summary>
    internal static class DebugHelper
    {
        public static bool IsDebugging => System.Diagnostics.Debugger.IsAttached;
    }

    /// <summary>Процессы системы.</summary>
    internal static class ProcessInfo
    {
        public static System.Diagnostics.Process[] GetProcessesByName(string name) => System.Diagnostics.Process.GetProcessesByName(name);
    }

    /// <summary>Операции с файлами.</summary>
    internal static class FileHelper
    {
        /// <summary>Удаляет файл; ошибку записывает в журнал.</summary>
        public static void Delete(string path)
        {
            try
            {
                File.Delete(path);
            }
            catch (Exception ex)
            {
                AppLog.nwbhey(ex);
            }
        }
    }
}
