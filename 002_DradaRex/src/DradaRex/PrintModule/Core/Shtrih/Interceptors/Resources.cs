using System;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptors
{
    /// <summary>
    /// Описание эмулируемого ФР и тексты сообщений его команд.
    /// </summary>
    internal static class Resources
    {
        /// <summary>Название ФР и версия его ПО</summary>
        public static readonly Tuple<string, string> FrDescription = Tuple.Create("ШТРИХ-М-ФР-К", "C1");

        /// <summary>Нет шрифта с таким номером</summary>
        public const string UnknownFontNumber = "Неизвестный номер шрифта";

        /// <summary>В таблице шрифтов нет шрифтов</summary>
        public const string FontTableIsEmpty = "Таблица шрифтов пуста";

        /// <summary>В таблице шрифтов больше 255 шрифтов</summary>
        public const string FontTableIsTooLarge = "В таблице шрифтов больше 255 шрифтов";

        /// <summary>Тексты сообщений</summary>
        internal static class MessagesEntries
        {
            public const string YourDriverHasAnObsoleteAndItIsInadmissible = "{0}: нужна версия ПО не ниже {1} (сборка {2}, {3:d}), у устройства {4}";
        }
    }
}
