using System;

namespace DradaRex.PrintModule.Core
{
    /// <summary>Исключение, текст которого показывается пользователю.</summary>
    internal interface ILocalizedException
    {
    }

    /// <summary>Исключение с типом ошибки (например, "ValidationException").</summary>
    internal class TypedExceptionBase : Exception
    {
        public TypedExceptionBase(string message, object type) : base(message)
        {
            Type = type;
        }

        public object Type { get; }
    }

    /// <summary>Среда, в которой работает модуль печати.</summary>
    internal static class ModuleEnvironment
    {
        /// <summary>Модуль запущен в удалённом сеансе: его принтеры не видны в списке установленных.</summary>
        public static bool IsRemote => System.Windows.Forms.SystemInformation.TerminalServerSession;
    }
}
