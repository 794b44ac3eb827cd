/*
 * Returns the Display attribute name of an enum value. It falls back to ToString when no field
 * matches (e.g. combined flags), when the attribute is absent, or when GetName returns null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace DradaRex.Constants
{
    /// <summary>Отображаемые имена значений перечислений (атрибут Display).</summary>
    internal static class EnumExtensions
    {
        public static string GetDisplayName(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var display = field?.GetCustomAttribute<DisplayAttribute>();
            return display?.GetName() ?? value.ToString();
        }
    }
}
