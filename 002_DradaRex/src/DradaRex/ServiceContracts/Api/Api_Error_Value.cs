namespace DradaRex.ServiceContracts.Api
{
    /// <summary>Ошибка в ответе облака (код и текст)</summary>
    internal class Api_Error_Value : ErrorItem
    {
    }
}
