/*
 * Validation failure that carries a message and, in Field, the name of the offending setting;
 * Field is null when no name is given.
 */
using System;

namespace DradaRex.PrintModule.Core.Configuration.Exceptions
{
    /// <summary>Ошибка проверки настроек: сообщение и имя поля.</summary>
    internal class SettingsValidationException : Exception
    {
        public SettingsValidationException(string message, string field = null) : base(message)
        {
            Field = field;
        }

        public string Field { get; }
    }
}
