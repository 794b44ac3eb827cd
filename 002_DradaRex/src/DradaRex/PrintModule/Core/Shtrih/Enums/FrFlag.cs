using System;

namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    [Flags]
    public enum FrFlag : ushort
    {
        /// <summary>
        /// Флаг отсутствует
        /// </summary>
        None = 0,

        /// <summary>
        /// Журнал ФР находится в рулоне
        /// </summary>
        OperationJournalRoll = 1,
        /// <summary>
        /// Бумага не заканчивается
        /// </summary>
        NotPaperNearEnd = 2,
        /// <summary>
        /// Верхний датчик контрольной ленты есть
        /// </summary>
        TopSensorExist = 4,
        BottomSensorExist = 8,
        /// <summary>
        /// Положение десятичной точки 2-значное
        /// </summary>
        DecimalPoint2Sign = 16,
        /// <summary>
        /// Контрольная лента ЭКЛЗ
        /// </summary>
        Eklz = 32,
        OperationJournalHasPaper = 64,
        NotPaperOut = 128,

        /// <summary>
        /// Термоголовка контрольной ленты прижата (напечатан заголовок документа)
        /// </summary>
        ControlTapeThermalHeadLowered = 256,
        PaperFixated = 512,

        /// <summary>
        /// Крышка корпуса открыта
        /// </summary>
        CaseCoverOpened = 1024,
        /// <summary>
        /// Денежный ящик открыт
        /// </summary>
        MoneyBoxOpened = 2048,
        RightSensorFailureOrPaperInEnter = 4096,
        LeftSensorFailureOrPaperInExit = 8192,
        /// <summary>
        /// Переполнение ЭКЛЗ
        /// </summary>
        EklzIsFull = 16384,
        CountPrecision = 32768,
    }
}
