using DradaRex.Utils.Config;

/// <summary>Каталоги программы; читаемая двойня — DradaRex.Utils.Config.Environments.</summary>
internal static partial class nmdmfu
{
  /// <summary>Корневой каталог данных: профиль\компания\продукт.</summary>
  internal static string rouahs => Environments.RootDirectoryPath;

  /// <summary>Версия продукта: имя каталога настроек этой версии.</summary>
  internal static string rouahu => Environments.ProductVersion;

  internal static void rtmxws(string directoryPath) => Environments.MakeDirectoryEvenIfNotExist(directoryPath);
}
