using System.Reflection;

namespace DradaRex.PrintModule.Window
{
    /// <summary>Версия программы.</summary>
    internal static class ApplicationInfo
    {
        public static string Version => typeof(ApplicationInfo).Assembly.GetName().Version.ToString();
    }

    /// <summary>Версия программы для отчётов в облако.</summary>
    internal static class Versioning
    {
        public static string Version => ApplicationInfo.Version;
    }

    /// <summary>Проверка среды выполнения Mono.</summary>
    internal static class MonoRuntimeHelper
    {
        public static bool IsRunningOnMonoRuntime => System.Type.GetType("Mono.Runtime") != null;
    }
}
