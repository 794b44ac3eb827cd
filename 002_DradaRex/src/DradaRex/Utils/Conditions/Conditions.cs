using System;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule;

namespace DradaRex.Utils.Conditions
{
    /// <summary>Ошибка с кодом API, которую локальная логика отдаёт клиенту</summary>
    internal class GenericException : Exception
    {
        public GenericException(ApiErrorCode code, string message) : base(message)
        {
            Code = code;
        }

        public ApiErrorCode Code { get; private set; }
    }

    /// <summary>Запрос не прошёл проверку</summary>
    internal class ValidationException : Exception
    {
        public ValidationException(string message) : base(message)
        {
        }
    }

    internal static class ExceptionHelper
    {
        public static void ThrowIfFalse(Condition condition, ApiErrorCode code, string message)
        {
            if (!condition.Value)
                throw new GenericException(code, message);
        }
    }
}

namespace DradaRex.Resources.Layout.PrintModuleResources
{
    // тексты сообщений локальной логики — в StringResources (глобальное имя, HiddenStrings.cs)
}
