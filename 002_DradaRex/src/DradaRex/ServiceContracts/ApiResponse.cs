using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.ServiceContracts;

/// <summary>Ответ облака модулю печати: данные и ошибки</summary>
internal class ApiResponse<T> : ApiResult<T>
{
    public ApiResponse()
    {
    }

    public ApiResponse(T data) : base(data)
    {
    }

    public ApiResponse(ApiErrorCode code, string text) : base(code, text)
    {
    }

    /// <summary>Есть ошибки</summary>
    public bool HasErrors()
    {
        return HasError();
    }

    /// <summary>Есть ошибка с данным кодом</summary>
    public bool HasErrors(ApiErrorCode code)
    {
        return HasError(code);
    }
}
