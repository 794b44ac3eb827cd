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
    }
}
