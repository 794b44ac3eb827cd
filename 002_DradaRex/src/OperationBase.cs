using System;
using DradaRex.Constants.Enums;

internal class OperationBase
{
    protected static void ThrowError(string errorMessage)
    {
        ThrowError(ApiErrorCode.Unknown, errorMessage);
    }

    /// <summary>
    /// Обрабатывает команду выбрасывания исключений на ошибки, прилетающие из ОФД
    /// </summary>
    protected static void ThrowError(ShtrihReplyCode ofdError)
    {
        throw new TapeCommandException(ofdError);
    }

    /// <summary>
    /// Обрабатывает ошибку на сервере по API
    /// </summary>
    protected static void ThrowError(ErrorItem error)
    {
        ThrowError(error.Code, error.Text);
    }

    /// <summary>
    /// Обрабатывает внутреннюю ошибку бэкенда
    /// </summary>
    protected static void ThrowError(ApiErrorCode errorCode, string internalMessage)
    {
        throw new ApiFaultException(internalMessage, errorCode);
    }

    protected string NewExternalCheckNumber()
    {
        return Guid.NewGuid().ToString(dyfmpc.keptlt("\uE6A0", 58990));
    }
}
