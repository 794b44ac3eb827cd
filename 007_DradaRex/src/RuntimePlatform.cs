using DradaRex.Utils.UI.PropertyGrid;

/// <summary>Платформа выполнения (двойня — Shell.IsMono).</summary>
internal static class RuntimePlatform
{
  internal static bool IsRunningOnMono => Shell.IsMono;
}
