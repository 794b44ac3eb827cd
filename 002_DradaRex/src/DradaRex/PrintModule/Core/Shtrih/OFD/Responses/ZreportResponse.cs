namespace DradaRex.PrintModule.Core.Shtrih.OFD.Responses
{
    /// <summary>
    /// Ответ облака на Z-отчёт.
    /// </summary>
    internal class ZreportResponse : ietgcz<ietgie>
    {
        public ZreportResponse(ietgcz<ietgie> response)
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
