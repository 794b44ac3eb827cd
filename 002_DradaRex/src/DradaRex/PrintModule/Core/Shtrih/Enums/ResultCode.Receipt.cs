namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    /// <summary>
    /// Коды ошибок чековых команд ФР.
    /// </summary>
    internal sealed partial class ResultCode
    {
        /// <summary>Отказ ФН: облако не зарегистрировало документ</summary>
        public static readonly ResultCode FiscalStorageRefused = new ResultCode(0x03);

        /// <summary>Cумма всех типов оплаты меньше итога чека</summary>
        public static readonly ResultCode NotEnoughMoney = new ResultCode(0x45);

        /// <summary>Смена превысила 24 часа</summary>
        public static readonly ResultCode ShiftExceeded24Hours = new ResultCode(0x4E);

        /// <summary>Вносимая безналичной оплатой сумма больше суммы чека</summary>
        public static readonly ResultCode NonCashExceedsAmount = new ResultCode(0x4D);

        /// <summary>Повтор документа недоступен: после запуска не закрыто ни одного чека</summary>
        public static readonly ResultCode UnavaliableInProgress = new ResultCode(0x73);

        /// <summary>Некорректная операция</summary>
        public static readonly ResultCode InvalidOperation = new ResultCode(0x5E);

        /// <summary>Отрицательный итог чека</summary>
        public static readonly ResultCode NegativeAmount = new ResultCode(0x5F);

        /// <summary>Команда не поддерживается в данном режиме</summary>
        public static readonly ResultCode InvalidMode = new ResultCode(0x73);
    }
}
