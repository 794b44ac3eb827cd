using System;

namespace DradaRex.PrintModule.Core.CloudOperations;

/// <summary>
/// Операция кассы с облаком (X-отчёт, Z-отчёт, чек): номер документа для облака и отказ операции.
/// </summary>
internal abstract class CloudOperation
{
  /// <summary>Отказ облака: операция прерывается с его текстом</summary>
  public static void CloudOperations(string message)
  {
    throw new InvalidOperationException(message);
  }

  /// <summary>Отказ ФР: операция прерывается с кодом ответа</summary>
  public static void CloudOperations(ShtrihReplyCode code)
  {
    throw new CheckCalculationException(code);
  }

  /// <summary>Отказ облака с его кодом</summary>
  public static void CloudOperations(DradaRex.Constants.Enums.ApiErrorCode code, string message)
  {
    throw new ApiFaultException(message, code);
  }

  public static void CloudOperations(ErrorItem error)
  {
    CloudOperations(error.Code, error.Text);
  }

  /// <summary>Внешний номер документа операции</summary>
  public string CloudOperations()
  {
    return Guid.NewGuid().ToString();
  }
}
