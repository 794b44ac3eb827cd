/*
 * Two static checks: one for a null or empty string, one for any null object.
 */
namespace DradaRex.PrintModule.Core
{
    /// <summary>Проверки значений перехватчиков</summary>
    internal static partial class ValueHelper
    {
        /// <summary>
        /// Both null and "" give true; a string of spaces gives false.
        /// </summary>
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotNull(object value)
        {
            return value != null;
        }
    }
}
