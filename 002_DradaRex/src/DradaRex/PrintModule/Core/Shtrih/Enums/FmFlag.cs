using System;

namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    [Flags]
    public enum FmFlag : byte
    {
        /// <summary>
        /// Флаг отсутствует
        /// </summary>
        None = 0,

        /// <summary>
        /// В ФП 1 есть свободная запись
        /// </summary>
        HasFiscalMemory1 = 1,

        /// <summary>
        /// В ФП 2 есть свободная запись
        /// </summary>
        HasFiscalMemory2 = 2,

        /// <summary>
        /// Лицензия введена
        /// </summary>
        HasLicense = 4,

        /// <summary>
        /// Переполнение памяти фискализации
        /// </summary>
        FiscalMemoryOverflow = 8,

        /// <summary>
        /// Напряжение элемента питания батареи менее 80% от номинала
        /// </summary>
        BatteryChargeLessThan80 = 16,

        /// <summary>
        /// Последняя запись в массиве КЛ испорчена (искажена)
        /// </summary>
        LastRecordCorrupted = 32,

        /// <summary>
        /// Смена открыта
        /// </summary>
        ShiftOpened = 64,

        /// <summary>
        /// Смена открыта более 24 часов
        /// </summary>
        ShiftOpenedMoreThan24Hours = 128,
    }
}
