using DradaRex.Utils.Config;

/// <summary>Каталоги программы; двойня — DradaRex.Utils.Config.Environments.</summary>
internal static partial class DataDirectories
{
  private static string root;

  /// <summary>
  /// Корневой каталог данных: профиль\компания\продукт. Задаётся там, где у процесса нет входной сборки
  /// (Environments берёт компанию и продукт из неё), например в тестах.
  /// </summary>
  internal static string DataRootDirectory
  {
    get => root ?? Environments.RootDirectoryPath;
    set => root = value;
  }

  /// <summary>Версия продукта: имя каталога настроек этой версии.</summary>
  internal static string ProductVersionFolder => Environments.ProductVersion;

  internal static void EnsureDirectoryExists(string directoryPath) => Environments.MakeDirectoryEvenIfNotExist(directoryPath);
}
