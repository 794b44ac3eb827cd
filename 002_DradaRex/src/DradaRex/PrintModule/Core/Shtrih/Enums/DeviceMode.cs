using System;

namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    /// <summary>
    /// Режим ФР, в котором выполняется команда ФН или ЭКЛЗ.
    /// </summary>
    internal enum DeviceMode
    {
        /// <summary>Любой режим</summary>
        Any,
        /// <summary>ФР фискализирован</summary>
        Fiscal,
        SessionClosed,
        SessionOpened,
        /// <summary>Смена открыта более 24 часов</summary>
        SessionExpired,
        OpenedDocument,
        /// <summary>Печатается отчёт смены</summary>
        SessionReport,
        /// <summary>Смена открыта (режимы протокола с JSON-запросами)</summary>
        ShiftOpened,
        OfflineShiftOpened,
        TrainingShiftOpened,
        ServiceShiftOpened,
        /// <summary>Смена заблокирована</summary>
        ShiftBlocked,
        /// <summary>Смена истекла</summary>
        ShiftExpired,
        /// <summary>Открыт чек</summary>
        ReceiptOpened,
        /// <summary>Печать на подкладном документе (ФР эмулятора печатает только на чековой ленте)</summary>
        PrintModes
    }

    /// <summary>
    /// Флаги состояния ЭКЛЗ.
    /// </summary>
    [Flags]
    internal enum EklzFlags : byte
    {
        Default = 0x00,
        Registered = 0x01,
        SessionOpen = 0x02,
        DocumentOpen = 0x04,
        Error = 0x80
    }
}
