/*
 * String constants for replies and log messages about fiscal operations: no connection or unsent
 * offline operations, a last operation date later than the clock, missing cashbox access rights,
 * and falling back to offline handling.
 */
namespace DradaRex.LocalServer.Constants
{
    /// <summary>
    /// Тексты ответов и журнала посредника фискальных операций
    /// </summary>
    public static class Resources
    {
        public const string CheckFiscalOperationNoConnection = "Нет связи с сервером или есть неотправленные автономные операции: касса работает только при связи";
        public const string FiscalOperationNoConnection = "Дата последней операции кассы позже текущего времени: проверьте часы компьютера";
        public const string HasNotAccessRights = "Нет прав доступа к кассе";
        public const string FiscalOperationInfoErrorResponse = "Облачный сервер не ответил, запрос обрабатывается в автономном режиме";
    }
}
