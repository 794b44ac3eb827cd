/*
 * Renders an object's public instance and static properties as comma-separated Name=value pairs.
 */
using System.Linq;

namespace DradaRex.Utils
{
    internal static class ReflectionDumpExtensions
    {
        /// <summary>Открытые свойства объекта текстом: "Имя=значение, …"; для null — пустая строка</summary>
        public static string ReflectionDump(this object target)
        {
            if (target == null)
                return string.Empty;

            // Indexers are skipped because GetValue with no index arguments would throw for them;
            // a null value prints as "Name=", and a throwing getter's exception propagates.
            return string.Join(", ", target.GetType().GetProperties()
                .Where(property => property.GetIndexParameters().Length == 0)
                .Select(property => property.Name + "=" + property.GetValue(target, null)));
        }
    }
}
