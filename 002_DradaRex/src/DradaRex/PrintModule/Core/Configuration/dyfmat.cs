using DradaRex.PrintModule.Core.Configuration;

/// <summary>Доступ к менеджеру настроек приложения.</summary>
internal static class dyfmat
{
    public static SettingsManager hweysg => SettingsManager.Instance;
}
