using DradaRex.PrintModule.Core.Configuration;

/// <summary>Доступ к менеджеру настроек приложения.</summary>
internal static class SettingsManagerAccessor
{
    public static SettingsManager CurrentManager => SettingsManager.Instance;
}
