/*
 * Applies the config file's runtime overrides; the only one applied here is the Linux flag, via
 * ApplyIsLinuxOverride.
 */
namespace DradaRex.PrintModule.Window.Configuration
{
    internal static class RuntimeOverridesExtensions
    {
        /// <summary>Применяет установки секции runtimeOverrides файла конфигурации.</summary>
        public static void SetupParameters(this RuntimeOverrides overrides)
        {
            overrides.ApplyIsLinuxOverride();
        }
    }
}
