namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    /// <summary>
    /// Подрежимы печати
    /// </summary>
    public enum SubMode : byte
    {
        /// <summary>
        /// Бумага есть
        /// </summary>
        HasPaper = 0,

        /// <summary>
        /// Пассивное отсутствие бумаги
        /// </summary>
        PassiveOutOfPaper = 1,

        /// <summary>
        /// Активное отсутствие бумаги
        /// </summary>
        ActiveOutOfPaper = 2,

        /// <summary>
        /// После активного отсутствия бумаги
        /// </summary>
        AfterActiveOutOfPaper = 3,

        /// <summary>
        /// Печать фискальных отчетов
        /// </summary>
        PrintingFiscalReports = 4,

        /// <summary>
        /// Печать (в том числе печать документов из проверки контрольной ленты)
        /// </summary>
        Printing = 5
    }
}
