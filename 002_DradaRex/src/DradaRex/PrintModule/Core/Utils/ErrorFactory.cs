/*
 * Creates the requested exception type by reflection and throws it; a null message falls back to
 * the code's name.
 */
using System;
using DradaRex.Constants.Enums;

namespace DradaRex.PrintModule.Core.Utils
{
    /// <summary>Коды ошибок модуля печати</summary>
    internal enum PrintModuleErrorCode
    {
        Unknown
    }

    /// <summary>Создаёт и бросает исключение данного типа с кодом ошибки</summary>
    internal class ErrorFactory
    {
        public void Throw<TException>(ApiErrorCode code, string message) where TException : Exception
        {
            // TException must have a (string, ApiErrorCode) constructor, else CreateInstance
            // throws MissingMethodException instead.
            throw (TException)Activator.CreateInstance(typeof(TException), message ?? code.ToString(), code);
        }

        public void Throw<TException>(PrintModuleErrorCode code, string message) where TException : Exception
        {
            // Needs only a string constructor; a null message with Unknown gives the text
            // "Unknown".
            throw (TException)Activator.CreateInstance(typeof(TException), message ?? code.ToString());
        }
    }
}
