namespace DradaRex.PrintModule.Core.Core.Common.Extensions
{
    /// <summary>
    /// Помощник для десятичных чисел.
    /// </summary>
    internal static class DecimalHelper
    {
        /// <summary>Убирает незначащие нули дробной части</summary>
        public static decimal Normalize(decimal value)
        {
            return value / 1.000000000000000000000000000000000m;
        }
    }
}
