/*
 * Russian display texts for ShtrihF printer submodes. Each getter returns a fixed literal that is
 * looked up by property name.
 */
namespace DradaRex.Resources
{
    /// <summary>Подрежимы принтера ФР ШТРИХ (тексты по именам строк)</summary>
    internal static class ShtrihErrors
    {
        public static string ST_IDLE { get { return "Ожидание"; } }
        public static string ST_PAPER_PRESENT { get { return "Бумага есть"; } }
        public static string ST_OPEN_SESSION { get { return "Смена открыта"; } }
        public static string ST_CLOSE_SESSION { get { return "Смена закрыта"; } }
        public static string ST_LOW_PAPER { get { return "Мало бумаги"; } }
        /// <summary>
        /// The misspelled name ST_NO_COMAND is used as it stands, so lookups must match it exactly.
        /// </summary>
        public static string ST_NO_COMAND { get { return "Нет команды"; } }
        public static string ST_HW_ERROR { get { return "Аппаратная ошибка"; } }
        public static string ST_MEMORY_FULL { get { return "Память заполнена"; } }
        public static string ST_PRINT { get { return "Печать"; } }
    }
}
