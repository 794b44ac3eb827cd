using DradaRex.Utils.UI.PropertyGrid;

/// <summary>Платформа выполнения (читаемая двойня — Shell.IsMono).</summary>
internal static class nmdmie
{
  internal static bool qihvlx => Shell.IsMono;
}
