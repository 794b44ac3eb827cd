namespace DradaRex.PrintModule
{
    /// <summary>Ответ сервера в модуле печати (делегат ServerResponseHandler)</summary>
    internal class ApiResult<T> : DradaRex.ServiceContracts.ApiResult<T>
    {
    }
}
