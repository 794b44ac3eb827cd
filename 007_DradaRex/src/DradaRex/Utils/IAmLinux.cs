using DradaRex.Utils.UI.PropertyGrid;

namespace DradaRex.Utils
{
    /// <summary>Установка платформы из конфигурации (двойня — Shell.Mono).</summary>
    internal static class IAmLinux
    {
        internal static void SetIsLinux(bool isLinux) => Shell.Mono(isLinux);
    }
}
