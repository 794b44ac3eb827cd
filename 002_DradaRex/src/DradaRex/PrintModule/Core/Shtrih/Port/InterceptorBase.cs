using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Interceptors;

namespace DradaRex.PrintModule.Core.Shtrih.Port
{
    /// <summary>Порт ФР, команды которого видит перехватчик</summary>
    internal class ShtrihPort
    {
        public ShtrihPort(ShtrihDevice device)
        {
            Device = device;
        }

        public ShtrihDevice Device { get; private set; }
    }

    /// <summary>
    /// Перехватчик, разбирающий команды порта ФР (<see cref="PrintContext.Current"/>)
    /// </summary>
    internal abstract class InterceptorBase : Interceptors.Interceptor
    {
        protected InterceptorBase(ShtrihPort port)
        {
            Port = port;
        }

        public ShtrihPort Port { get; private set; }

        /// <summary>Отвергает команду: ФР ответит кодом ошибки</summary>
        protected void Fail(ErrorCode code, string message = "")
        {
            throw new PrintException(code, message);
        }
    }

    /// <summary>Почему перехватчик отверг команду</summary>
    internal enum ErrorCode
    {
        UnknownCommand,
        NotSupported,
        InvalidData
    }

    /// <summary>Перехватчик отверг команду: ФР отвечает кодом ошибки</summary>
    internal class PrintException : Commands.ShtrihCommandException
    {
        public PrintException(ErrorCode code, string message)
            : base(code == ErrorCode.InvalidData ? ResultCode.InvalidParameterValue : ResultCode.CommandNotSupported, code + ": " + message)
        {
        }
    }

    /// <summary>Числа строк чека: запятая или точка, пустая строка — 0</summary>
    internal static class NumberParser
    {
        public static decimal ParseDecimal(string text)
        {
            text = text.Trim().Replace(',', '.');
            return text.Length == 0 ? 0 : decimal.Parse(text, NumberStyles.Number, CultureInfo.InvariantCulture);
        }
    }
}
