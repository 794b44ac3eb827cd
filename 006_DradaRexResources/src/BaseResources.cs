namespace DradaRex.Resources
{
    /// <summary>Сообщения драйверов устройств (мобильный принтер); строки хранятся в <see cref="CommonResource"/>.</summary>
    public static class BaseResources
    {
        private static string Get(string name) => CommonResource.ResourceManager.GetString(name, CommonResource.Culture);

        /// <summary>Не удалось прочитать состояние принтера</summary>
        public static string ActionErrorPrinterStatus => Get("ActionErrorPrinterStatus");

        /// <summary>Не удалось прочитать состояние дисплея</summary>
        public static string ActionErrorDisplayStatus => Get("ActionErrorDisplayStatus");

        /// <summary>Не удалось прочитать состояние сканера</summary>
        public static string ActionErrorScannerStatus => Get("ActionErrorScannerStatus");

        /// <summary>Не удалось прочитать состояние кассы</summary>
        public static string ActionErrorCashboxStatus => Get("ActionErrorCashboxStatus");

        /// <summary>Операция не поддерживается фискальным принтером</summary>
        public static string ErrorFiscalPrinter => Get("ErrorFiscalPrinter");
    }
}
