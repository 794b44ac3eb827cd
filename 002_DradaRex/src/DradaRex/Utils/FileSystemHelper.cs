using System;
using System.IO;

namespace DradaRex.Utils
{
    /// <summary>Папка данных модуля печати</summary>
    internal static class FileSystemHelper
    {
        /// <summary>Папка данных (DataDirectories.DataRootDirectory)</summary>
        public static string DataDirectory
        {
            get { return DataDirectories.DataRootDirectory; }
        }

        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }
    }

    /// <summary>Приведение настроек к типу драйвера</summary>
    internal static class ObjectHelper
    {
        /// <summary>Объект как T; InvalidCastException с именами типов, если он другого типа</summary>
        public static T Cast<T>(object value)
        {
            if (value is T result)
                return result;
            throw new InvalidCastException(string.Format("{0} → {1}", value == null ? "null" : value.GetType().Name, typeof(T).Name));
        }
    }

    /// <summary>Среда выполнения</summary>
    internal static class RuntimeInfo
    {
        /// <summary>Windows (иначе Mono на Unix; двойня Platform.IsLinux)</summary>
        public static bool IsWindows
        {
            get { return !Platform.IsLinux; }
        }
    }
}
