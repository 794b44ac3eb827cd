namespace DradaRex.Resources {
    
    /// <summary>
    ///   Строки журнала автоматического закрытия смены.
    /// </summary>
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DradaRex.Resources.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Ищет локализованную строку, похожую на Автоматическое закрытие смены.
        /// </summary>
        public static string PeriodZReportTask => ResourceManager.GetString("PeriodZReportTask", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Автоматический Z-отчёт: ошибка {Code}: {Text}.
        /// </summary>
        public static string PeriodZReport_Error => ResourceManager.GetString("PeriodZReport_Error", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Автоматический Z-отчёт: время отчёта {ReportTime}.
        /// </summary>
        public static string PeriodZReport_LastReportTime => ResourceManager.GetString("PeriodZReport_LastReportTime", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Автоматический Z-отчёт: нет токена пользователя для кассы {Cashbox}.
        /// </summary>
        public static string PeriodZReport_NotFoundToken => ResourceManager.GetString("PeriodZReport_NotFoundToken", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Автоматический Z-отчёт: закрытие смены кассы {Cashbox}.
        /// </summary>
        public static string PeriodZReport_ReportStart => ResourceManager.GetString("PeriodZReport_ReportStart", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Автоматический Z-отчёт: до следующего отчёта {WaitTime}.
        /// </summary>
        public static string PeriodZReport_WaitTime => ResourceManager.GetString("PeriodZReport_WaitTime", resourceCulture);
    }
}
