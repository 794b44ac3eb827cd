using DradaRex.Utils.UI.PropertyGrid;

/// <summary>Платформа выполнения (читаемая двойня — Shell.IsMono).</summary>
internal static class RuntimePlatform
{
  internal static bool qihvlx => Shell.IsMono;
}
