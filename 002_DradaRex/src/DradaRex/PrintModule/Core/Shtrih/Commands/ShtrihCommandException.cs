using System;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih.Commands
{
    /// <summary>
    /// Команда ФР не может быть выполнена; ФР отвечает кодом ошибки.
    /// </summary>
    internal class ShtrihCommandException : Exception
    {
        public ShtrihCommandException(ResultCode resultCode)
        {
            ResultCode = resultCode;
        }

        /// <summary>С сообщением для журнала</summary>
        public ShtrihCommandException(ResultCode resultCode, string message)
            : base(message)
        {
            ResultCode = resultCode;
        }

        public ResultCode ResultCode { get; private set; }
    }
}
