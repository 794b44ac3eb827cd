using System.Diagnostics;

/// <summary>Запуск внешней программы.</summary>
internal static partial class ProcessLauncher
{
  /// <summary>
  /// Запускает программу без окна. С ожиданием возвращает, завершилась ли она с кодом 0, без ожидания — что запустилась.
  /// Если программу не запустить, бросает Win32Exception.
  /// </summary>
  internal static bool RunProcessWithoutWindow(string fileName, string arguments, bool waitForExit)
  {
    var info = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, CreateNoWindow = true };
    using (var process = Process.Start(info))
    {
      if (process == null) return false;
      if (!waitForExit) return true;
      process.WaitForExit();
      return process.ExitCode == 0;
    }
  }
}
