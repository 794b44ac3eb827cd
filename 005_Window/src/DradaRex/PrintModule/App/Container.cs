using DradaRex.PrintModule.Core.Configuration;

namespace DradaRex.PrintModule.App
{
    /// <summary>Службы программы, общие для окна и модуля печати.</summary>
    internal static class Container
    {
        /// <summary>Настройки приложения (файл настроек, <see cref="SettingsManager"/>).</summary>
        public static SettingsManager AppSettings => SettingsManager.Instance;
    }
}
