namespace DradaRex.PrintModule.Core.Enums
{
    /// <summary>Почему перехватчик отверг команду ФР</summary>
    internal enum DevicesErrorCodes
    {
        /// <summary>Команда, которой в чеке не ждут</summary>
        UnexpectedCommand,

        /// <summary>Чек не собран: команда не к месту</summary>
        ReceiptInterceptionError
    }
}
