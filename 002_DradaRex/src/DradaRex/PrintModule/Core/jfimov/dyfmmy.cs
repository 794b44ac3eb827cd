using System;

namespace DradaRex.PrintModule.Core.jfimov;

/// <summary>
/// Операция кассы с облаком (X-отчёт, Z-отчёт, чек): номер документа для облака и отказ операции.
/// </summary>
internal abstract class dyfmmy
{
  /// <summary>Отказ облака: операция прерывается с его текстом</summary>
  public static void jfimov(string message)
  {
    throw new InvalidOperationException(message);
  }

  /// <summary>Внешний номер документа операции</summary>
  public string jfimov()
  {
    return Guid.NewGuid().ToString();
  }
}
