namespace DradaRex.PrintModule.Core.Shtrih.OFD.Responses
{
    /// <summary>
    /// Ответ облака на Z-отчёт.
    /// </summary>
    internal class ZreportResponse : CloudApiResult<ReportResponse>
    {
        public ZreportResponse(CloudApiResult<ReportResponse> response)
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
