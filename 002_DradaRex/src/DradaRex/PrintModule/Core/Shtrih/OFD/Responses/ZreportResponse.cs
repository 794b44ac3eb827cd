namespace DradaRex.PrintModule.Core.Shtrih.OFD.Responses
{
    /// <summary>
    /// Ответ облака на Z-отчёт.
    /// </summary>
    internal class ZreportResponse : CloudApiResult<ietgie>
    {
        public ZreportResponse(CloudApiResult<ietgie> response)
        {
            Data = response.Data;
            Errors = response.Errors;
        }

        /// <summary>Облако завершило запрос с ошибками</summary>
        public bool Completed()
        {
            return donugd();
        }
    }
}
