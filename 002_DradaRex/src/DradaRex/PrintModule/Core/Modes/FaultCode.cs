/*
 * Defines the fault codes that a mode request can answer with, and the exceptions that carry them.
 * Because the FaultCode constructor is private, the eleven static fields are its only instances,
 * so they can be compared by reference. Several codes share the byte 0x33. Those differ only in
 * their description, so the response byte alone does not tell them apart. WarnableException and
 * its subclass carry a FaultCode. ApiFaultException carries a cloud ApiErrorCode instead and is
 * not a WarnableException.
 */
using System;
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Modes
{
    /// <summary>
    /// Код ошибки ответа на запрос режима (байт ошибки ФР) и его описание.
    /// </summary>
    internal sealed class FaultCode
    {
        public static readonly FaultCode NoError = new FaultCode(0x00, "Ошибок нет");
        /// <summary>
        /// OperationFailed, UnknownError, ZeroAmount and NegativeAmount all send the same byte.
        /// Only the log or message text shows which one happened.
        /// </summary>
        public static readonly FaultCode OperationFailed = new FaultCode(0x33, "Операция не выполнена");
        public static readonly FaultCode UnknownError = new FaultCode(0x33, "Неизвестная ошибка");
        public static readonly FaultCode ZeroAmount = new FaultCode(0x33, "Сумма равна нулю");
        public static readonly FaultCode NegativeAmount = new FaultCode(0x33, "Сумма меньше нуля");
        public static readonly FaultCode UnsupportedProtocolVersion = new FaultCode(0x37, "Команда не поддерживается в этой версии протокола");
        public static readonly FaultCode ShiftBlocked = new FaultCode(0x4E, "Смена превысила 24 часа");
        public static readonly FaultCode PrinterBusy = new FaultCode(0x50, "Идёт печать предыдущей команды");
        public static readonly FaultCode PrintingNotFinished = new FaultCode(0x58, "Ожидание команды продолжения печати");
        public static readonly FaultCode NoPaper = new FaultCode(0x6B, "Нет чековой ленты");
        public static readonly FaultCode ModeNotAllowed = new FaultCode(0x73, "Команда не поддерживается в данном режиме");

        private FaultCode(byte code, string description)
        {
            Code = code;
            Description = description;
        }

        public byte Code { get; private set; }

        public string Description { get; private set; }
    }

    /// <summary>Запрос режима прерван с кодом ошибки; ответ — этот код</summary>
    internal class WarnableException : Exception
    {
        /// <summary>
        /// Uses the fault's description as the exception message, so a null fault throws
        /// NullReferenceException here before the base constructor runs.
        /// </summary>
        public WarnableException(FaultCode fault) : this(fault, fault.Description)
        {
        }

        /// <summary>
        /// This overload accepts a custom message. It does not check fault for null.
        /// </summary>
        public WarnableException(FaultCode fault, string message) : base(message)
        {
            Fault = fault;
        }

        public FaultCode Fault { get; private set; }
    }

    /// <summary>Запрос к облаку завершился ошибкой, переведённой в код ответа</summary>
    internal class ApiRequestCompletionException : WarnableException
    {
        /// <summary>
        /// Catch blocks for WarnableException also catch this type, and its Fault is read the same
        /// way.
        /// </summary>
        public ApiRequestCompletionException(FaultCode fault, string message) : base(fault, message)
        {
        }
    }

    /// <summary>Ошибка облака с её кодом</summary>
    internal class ApiFaultException : Exception
    {
        /// <summary>
        /// This type does not derive from WarnableException, so handlers that catch only
        /// WarnableException let it through.
        /// </summary>
        public ApiFaultException(string message, ApiErrorCode code) : base(message)
        {
            Code = code;
        }

        public ApiErrorCode Code { get; private set; }
    }

    /// <summary>Ошибка облака: код и текст</summary>
    internal class ApiError
    {
        public ApiErrorCode Code { get; set; }

        public string Text { get; set; }
    }

    /// <summary>Ошибка устройства</summary>
    internal class DeviceException : Exception
    {
        public DeviceException(string message) : base(message)
        {
        }
    }

    /// <summary>Операция устройства не выполнена; код ответа, если известен</summary>
    internal class DeviceOperationException : DeviceException
    {
        /// <summary>
        /// Fault is optional and stays null when the device's reply code is not known.
        /// </summary>
        public DeviceOperationException(string message, FaultCode fault = null) : base(message)
        {
            Fault = fault;
        }

        public FaultCode Fault { get; private set; }
    }

    internal static class DeviceErrors
    {
        /// <summary>Код ответа из ошибки операции устройства; null — код не известен</summary>
        public static byte? GetFaultCode(DeviceOperationException exception)
        {
            // Returns the byte of the attached fault, or null when none was given. The exception
            // argument itself must not be null.
            return exception.Fault == null ? (byte?)null : exception.Fault.Code;
        }
    }
}
