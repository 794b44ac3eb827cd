namespace DradaRex.PrintModule.Core.Enums
{
    /// <summary>Вид поля отчёта о смене</summary>
    internal enum ReportFiledEnum
    {
        /// <summary>Сумма (денежный регистр ФР)</summary>
        Amount,

        /// <summary>Число операций за смену (операционный регистр ФР)</summary>
        Count,

        /// <summary>Счётчик (операционный регистр ФР)</summary>
        Counter,

        /// <summary>Оборот, с которого взят налог</summary>
        Turnover
    }

    /// <summary>Команда ФР, чей счётчик входит в отчёт</summary>
    internal enum CommandCodeEnum
    {
        /// <summary>Состояние смены: счётчик отчётов</summary>
        ShiftStatus
    }
}
