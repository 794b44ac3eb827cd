namespace DradaRex.PrintModule.Core.ShtrihEnums
{
    /// <summary>
    /// Код ошибки в ответе ФР.
    /// </summary>
    internal enum ErrorCode : byte
    {
        /// <summary>Ошибок нет</summary>
        None = 0x00,

        /// <summary>Некорректные параметры в команде</summary>
        InvalidParameter = 0x33,

        /// <summary>Открыт чек – операция невозможна</summary>
        ReceiptOpened = 0x4A,

        /// <summary>Ожидание команды продолжения печати</summary>
        AwaitingContinuePrint = 0x58,

        /// <summary>Нет чековой ленты</summary>
        NoPaper = 0x6B,

        /// <summary>Неверный пароль</summary>
        InvalidPassword = 0x4F,

        /// <summary>Таблица не определена</summary>
        TableNotDefined = 0x5D
    }
}
