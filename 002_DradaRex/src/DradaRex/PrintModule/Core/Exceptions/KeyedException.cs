/*
 * Defines an exception that carries a print-module status, and a closed set of statuses whose
 * messages describe cloud failures for display to the user. Code throwing KeyedException picks one
 * of the predefined statuses. The exception message and the status message are kept separately,
 * and the optional inner exception preserves the original cause.
 */
using System;

namespace DradaRex.PrintModule.Core.Exceptions
{
    /// <summary>Исключение с состоянием модуля печати, которое показывается пользователю</summary>
    internal interface IKeyedException
    {
        PrintModuleStatus Status { get; }
    }

    internal class KeyedException : Exception
    {
        public KeyedException(string message, PrintModuleStatus status) : base(message)
        {
            Key = status;
        }

        /// <summary>
        /// Keeps the underlying failure as InnerException while the status still tells the user
        /// what went wrong.
        /// </summary>
        public KeyedException(string message, PrintModuleStatus status, Exception exception) : base(message, exception)
        {
            Key = status;
        }

        public PrintModuleStatus Key { get; private set; }
    }

    /// <summary>Состояние модуля печати после ошибки облака</summary>
    internal sealed class PrintModuleStatus
    {
        public static readonly PrintModuleStatus UnexpectedError = new PrintModuleStatus("Непредвиденная ошибка");
        public static readonly PrintModuleStatus UnexpectedResponse = new PrintModuleStatus("Непредвиденный ответ сервера");
        public static readonly PrintModuleStatus BadRequest = new PrintModuleStatus("Неверный запрос");
        public static readonly PrintModuleStatus Unauthorized = new PrintModuleStatus("Нет доступа: неверный логин, пароль или токен");
        public static readonly PrintModuleStatus CashboxNotFound = new PrintModuleStatus("Касса не найдена");
        public static readonly PrintModuleStatus ShiftExpired = new PrintModuleStatus("Смена превысила 24 часа");
        public static readonly PrintModuleStatus ShiftClosed = new PrintModuleStatus("Смена закрыта");
        public static readonly PrintModuleStatus NotEnoughMoney = new PrintModuleStatus("Недостаточно наличных");
        public static readonly PrintModuleStatus OfflineModeExpired = new PrintModuleStatus("Истёк срок автономного режима");
        public static readonly PrintModuleStatus KeyNotActivated = new PrintModuleStatus("Ключ не активирован");
        public static readonly PrintModuleStatus ServerError = new PrintModuleStatus("Ошибка сервера");

        /// <summary>
        /// This constructor is private in a sealed class, so the static fields above are the only
        /// instances and a status can be compared by reference.
        /// </summary>
        private PrintModuleStatus(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
