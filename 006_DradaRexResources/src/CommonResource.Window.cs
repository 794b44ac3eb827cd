namespace DradaRex.Resources
{
    // Строки окна модуля печати, которых нет в других частях класса.
    public partial class CommonResource
    {
        /// <summary>Проверка настроек</summary>
        public static string Validation => ResourceManager.GetString("Validation", resourceCulture);

        /// <summary>Предупреждение</summary>
        public static string Warning => ResourceManager.GetString("Warning", resourceCulture);

        /// <summary>Сервер недоступен</summary>
        public static string HostNotAvailable => ResourceManager.GetString("HostNotAvailable", resourceCulture);

        /// <summary>Проверка учётных данных</summary>
        public static string LicenseValidation => ResourceManager.GetString("LicenseValidation", resourceCulture);

        /// <summary>Истекло время проверки номера кассы или сервер недоступен</summary>
        public static string TimeoutDuringComparingCashboxValuesOr => ResourceManager.GetString("TimeoutDuringComparingCashboxValuesOr", resourceCulture);

        /// <summary>Папка журналов не существует</summary>
        public static string LogFolderIsNotExist => ResourceManager.GetString("LogFolderIsNotExist", resourceCulture);

        /// <summary>Не удалось проверить обновления</summary>
        public static string UpdateCheckingFailed => ResourceManager.GetString("UpdateCheckingFailed", resourceCulture);

        /// <summary>Установлена последняя версия программы</summary>
        public static string YourApplicationVersionIsUpToDate => ResourceManager.GetString("YourApplicationVersionIsUpToDate", resourceCulture);

        /// <summary>Установлена последняя версия программы: </summary>
        public static string LatestVersionOfApplicationInstalled => ResourceManager.GetString("LatestVersionOfApplicationInstalled", resourceCulture);

        /// <summary>Касса не запущена</summary>
        public static string CashboxNotRunning => ResourceManager.GetString("CashboxNotRunning", resourceCulture);
        /// <summary>Epson TM</summary>
        public static string EpsonTMModel => ResourceManager.GetString("EpsonTMModel", resourceCulture);

        /// <summary>E-Square OPOS OA-48</summary>
        public static string E_SquareOPOSOA48Model => ResourceManager.GetString("E_SquareOPOSOA48Model", resourceCulture);

        /// <summary>Posiflex PP6900UB</summary>
        public static string PosiflexPP6900UBModel => ResourceManager.GetString("PosiflexPP6900UBModel", resourceCulture);

        /// <summary>Rongta RP58</summary>
        public static string RongtaRP58Model => ResourceManager.GetString("RongtaRP58Model", resourceCulture);

        /// <summary>Rongta RP80</summary>
        public static string RongtaRP80Model => ResourceManager.GetString("RongtaRP80Model", resourceCulture);

        /// <summary>Sam4S Ellix 50</summary>
        public static string Sam4SEllix50Model => ResourceManager.GetString("Sam4SEllix50Model", resourceCulture);

        /// <summary>Sam4S Giant 100</summary>
        public static string Sam4SGiant100Model => ResourceManager.GetString("Sam4SGiant100Model", resourceCulture);
    }
}
