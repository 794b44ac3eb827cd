namespace DradaRex.PrintModule.Core.Configuration
{
    /// <summary>Настройки программы под именем, которым их читает раскладка чека: <see cref="SettingsManager"/></summary>
    internal static class SettingsProvider
    {
        public static SettingsManager Instance
        {
            get { return SettingsManager.Instance; }
        }
    }

    partial class SettingsManager
    {
        public ApplicationSettings Load()
        {
            return GetSettings();
        }
    }
}
