/// <summary>Форматирование строк и их байты.</summary>
internal static partial class nmdmjt
{
  /// <summary>Байты строки в кодировке.</summary>
  internal static byte[] edirin(string text, System.Text.Encoding encoding) => encoding.GetBytes(text ?? string.Empty);

  /// <summary>string.Format.</summary>
  internal static string edirin(string format, params object[] args) => string.Format(format, args);
}
