namespace DradaRex.Resources {
    
    /// <summary>
    ///   Строки журнала обмена с облачным сервером.
    /// </summary>
    public class LocalResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal LocalResource() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("DradaRex.Resources.LocalResource", typeof(LocalResource).Assembly);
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
        ///   Ищет локализованную строку, похожую на POST {Uri}: {Json}.
        /// </summary>
        public static string Json_Post => ResourceManager.GetString("Json_Post", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ответ {Uri}: {Json} ({Elapsed} мс).
        /// </summary>
        public static string Json_GetOk => ResourceManager.GetString("Json_GetOk", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Запрос {Uri} отменён.
        /// </summary>
        public static string Json_GetOk_Cancel => ResourceManager.GetString("Json_GetOk_Cancel", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка запроса {Uri}.
        /// </summary>
        public static string Json_GetError => ResourceManager.GetString("Json_GetError", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Истекло время ожидания ответа {Uri}.
        /// </summary>
        public static string Json_GetError_Timeout => ResourceManager.GetString("Json_GetError_Timeout", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Сервер недоступен: {Uri}.
        /// </summary>
        public static string Json_GetError_NotAvailable => ResourceManager.GetString("Json_GetError_NotAvailable", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Ошибка проверки сертификата: {Status} {StatusInformation}.
        /// </summary>
        public static string Validation_Error => ResourceManager.GetString("Validation_Error", resourceCulture);

        /// <summary>
        ///   Ищет локализованную строку, похожую на Сертификат сервера не прошёл проверку: {Errors}.
        /// </summary>
        public static string Validation_Error_Policy => ResourceManager.GetString("Validation_Error_Policy", resourceCulture);
    }
}
