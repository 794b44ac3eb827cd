namespace DradaRex.Resources {
    
    // Строки, которые читает локальный сервер (001).
    public partial class CommonResource {
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата авансом оформляется чеком коррекции.
        /// </summary>
        public static string AdvanceCanBePresentedViaCorrectionTicket => ResourceManager.GetString("AdvanceCanBePresentedViaCorrectionTicket", resourceCulture);
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Модификатор {0}: ставка налога {1} не разрешена.
        /// </summary>
        public static string ModifierHasWrongTax => ResourceManager.GetString("ModifierHasWrongTax", resourceCulture);
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Позиция {0}: ставка налога {1} не разрешена.
        /// </summary>
        public static string PositionHasWrongTax => ResourceManager.GetString("PositionHasWrongTax", resourceCulture);
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Оплата в кредит оформляется чеком коррекции.
        /// </summary>
        public static string ProvisionCanBePresentedViaCorrectionTicket => ResourceManager.GetString("ProvisionCanBePresentedViaCorrectionTicket", resourceCulture);
        
        /// <summary>
        ///   Ищет локализованную строку, похожую на Недостаточно наличных в кассе: {0}.
        /// </summary>
        public static string WrongSumInShiftFormat => ResourceManager.GetString("WrongSumInShiftFormat", resourceCulture);
    }
}
