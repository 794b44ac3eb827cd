namespace DradaRex.PrintModule.ServiceContracts
{
    internal static class ApiRoutes
    {
        public const string Authorize = "/api/authorize";
        public const string TrTiTicket = "/api/check";
        public const string MoneyOperation = "/api/moneyoperation";
        public const string PrintXExtended = "/api/xreport/extended";
        public const string PrintZExtended = "/api/zreport/extended";
        public const string GetCashboxState = "/api/cashbox/state";
        public const string OfflinePrinting = "/api/offlineOperation";
        public const string Ping = "/api/ping";

        public const string ExternalModuleCheckUpdate = "/api-portal/external-module";
        public const string PrintModuleLog = "/api/printmodule/log";
    }
}
