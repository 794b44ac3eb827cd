namespace DradaRex.PrintModule.Core.Configuration
{
    /// <summary>Режим связи с терминалом (CtConfiguration.Mode)</summary>
    internal enum CtMode
    {
    }

    /// <summary>Обновляемые настройки терминала (CtConfiguration.SbrfCt)</summary>
    internal class UpdatableSettings
    {
    }
}
